/*
 * Loads plugins into a game script and drives their fibers once per frame. The constructor sets up
 * the game folder, the log, the launcher swap, assembly resolution and tick handling. Each OnTick
 * samples the keyboard and waits until GameReady has counted enough healthy frames. It then loads
 * the Plugins folder once and resumes every ready GameFiber. LoadOne starts each plugin's entry
 * method as a fiber tagged with its Plugin, so its entities land in Plugin.Created; Unload runs
 * the exit method, aborts those fibers and dismisses the entities.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GTA;
using GTA.UI;
using Rage.Native;
using Rage.Attributes;

namespace Rage
{
    /// <summary>
    /// The host: a Script that loads RPH plugins and runs their GameFibers. One Tick per frame; entry points
    /// run as fibers, so they can call GameFiber.Sleep just like under RPH itself.
    /// </summary>
    public sealed class Host : GTA.Script
    {
        /// <summary>
        /// Set only while LoadOne builds the entry fiber, so TrackCreated can credit entities made
        /// on the main thread when no fiber is current.
        /// </summary>
        internal static Plugin LoadingPlugin;

        /// <summary>
        /// One loaded plugin. Created is locked by both TrackCreated and Unload because entities
        /// can be added from fibers while an unload copies the list.
        /// </summary>
        internal sealed class Plugin
        {
            internal string Name;
            internal string File;
            internal Assembly Assembly;
            internal MethodInfo Exit;
            /// <summary>
            /// Set once by Unload, so repeated calls, such as UnloadAll after an earlier single
            /// unload, return early.
            /// </summary>
            internal bool Unloading;
            internal readonly List<Entity> Created = new List<Entity>();
        }

        /// <summary>
        /// Only plugins that had an entry point are added; UnloadAll walks a copy of this list.
        /// </summary>
        internal static readonly List<Plugin> s_plugins = new List<Plugin>();
        private static string s_root;
        private static string s_logPath;
        private static bool s_loaded;
        private static int s_readyTicks; // consecutive frames where the game looks "loaded"

        /// <summary>
        /// The file gets the timestamped line and the subtitle and console get the bare message;
        /// file errors are swallowed so logging can't throw.
        /// </summary>
        internal static void Log(string line)
        {
            string text = "[" + DateTime.Now.ToString("HH:mm:ss") + "] " + line;
            try { if (s_logPath != null) File.AppendAllText(s_logPath, text + "\n"); } catch { }
            GTA.UI.Screen.ShowSubtitle(line, 2500);
            Console.WriteLine("[RPH] " + line);
        }

        public Host()
        {
            // An interval of 0 makes Tick fire every frame, which the one-frame key edges and
            // fiber wake-ups depend on.
            Interval = 0;
            // The game folder is the parent of the host's own folder.
            s_root = Path.GetFullPath(Path.Combine(BaseDirectory, ".."));
            s_logPath = Path.Combine(s_root, "RagePluginHook.log");
            PathShim.Root = s_root;
            // Truncates the log at each start; a failed write leaves s_logPath set, and Log then
            // keeps ignoring its own write errors.
            try { File.WriteAllText(s_logPath, "RagePluginHook API (GTA V Port) " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\n"); } catch { }
            // A failed launcher swap is only logged; plugins still load.
            try { VersionStandIn(); }
            catch (Exception e) { Log("RAGEPluginHook.exe stand-in: " + e.GetType().Name + ": " + e.Message); }
            // Registered before any plugin loads, so plugin references are resolved here from the
            // first load on.
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
            Tick += OnTick;
            // When the script is aborted, every plugin is unloaded with terminating set to true.
            Aborted += (s, e) => UnloadAll(true);
        }

        /// <summary>
        /// Resolves the host's own assembly, the embedded dependencies, and DLLs found in the game,
        /// Plugins and scripts folders.
        /// </summary>
        private static Assembly Resolve(object sender, ResolveEventArgs e)
        {
            // Only the simple name is compared; the version and culture in the request are
            // ignored.
            string name = new AssemblyName(e.Name).Name;
            if (name == "RagePluginHook") return typeof(Host).Assembly;
            Assembly embedded = EmbeddedAssemblies.Get(name);
            if (embedded != null) return embedded;
            // The folders are tried in this order, and the first one holding the DLL ends the
            // search, whether it loads or is refused as native code.
            foreach (string dir in new[] { s_root, Path.Combine(s_root, "Plugins"), Path.Combine(s_root, "scripts") })
            {
                string candidate = Path.Combine(dir, name + ".dll");
                if (!File.Exists(candidate)) continue;
                // DLLs found on disk load through Patcher.Load, the same call LoadOne uses for
                // plugins.
                return HasWindowsCode(candidate) ? null : Patcher.Load(candidate);
            }
            return null;
        }

        // Files already reported as native-code assemblies, so each is logged only once.
        private static readonly HashSet<string> s_told = new HashSet<string>();

        /// <summary>
        /// Reads the PE headers to tell whether a managed assembly also carries native code. It
        /// returns true only for a file with a CLI header whose IL-only flag is clear. It returns
        /// false for a non-PE file, an image with no CLI header, or a read error.
        /// </summary>
        private static bool HasWindowsCode(string file)
        {
            try
            {
                using (var stream = File.OpenRead(file))
                using (var bin = new BinaryReader(stream))
                {
                    // The DOS header stores the file offset of the PE signature at 0x3C.
                    stream.Position = 0x3C;
                    uint pe = bin.ReadUInt32();
                    stream.Position = pe;
                    if (bin.ReadUInt32() != 0x00004550) return false; // PE\0\0
                    // The COFF header follows the signature; its section count sits after the
                    // 2-byte machine field, and the optional header size is at +20.
                    stream.Position = pe + 6;
                    ushort sections = bin.ReadUInt16();
                    stream.Position = pe + 20;
                    ushort optionalSize = bin.ReadUInt16();
                    stream.Position = pe + 24;
                    // The optional header magic chooses between the PE32 and PE32+ layouts, which
                    // put the CLI header data directory at different offsets from the signature.
                    ushort magic = bin.ReadUInt16();
                    stream.Position = pe + (magic != 0x10B ? 248u : 232u);
                    uint cliRva = bin.ReadUInt32();
                    if (cliRva == 0) return false;
                    for (int s = 0; s < sections; s++)
                    {
                        // Section headers follow the optional header at 40 bytes each; +8 skips
                        // the name and lands on the virtual size.
                        stream.Position = pe + 24 + optionalSize + s * 40L + 8;
                        uint vsize = bin.ReadUInt32(), va = bin.ReadUInt32(), rsize = bin.ReadUInt32(), raw = bin.ReadUInt32();
                        // The section whose virtual range covers the CLI header's RVA holds it.
                        // For example, with va 0x2000, raw 0x400 and cliRva 0x2008, the header is
                        // at file offset 0x408 and its flags are at 0x418.
                        if (cliRva >= va && cliRva < va + Math.Max(vsize, rsize))
                        {
                            stream.Position = raw + (cliRva - va) + 16;
                            // The CLI header's flags word is at offset 16; when its lowest bit,
                            // IL-only, is set, the image has no native code and may load.
                            if ((bin.ReadUInt32() & 1) != 0) return false;
                            // Locked because Resolve can run on any thread that needs an assembly.
                            lock (s_told)
                                if (s_told.Add(Path.GetFileName(file)))
                                    Log(Path.GetFileName(file) + ": Windows machine code (a C++/CLI assembly); it " +
                                        "can't run on this device, so it isn't loaded.");
                            return true;
                        }
                    }
                }
            }
            catch { } // unreadable: let the normal load path report it
            return false;
        }

        /// <summary>
        /// Replaces RAGEPluginHook.exe in the game folder with the embedded stand-in, so plugins' version checks
        /// see RPH's version. The original is kept as RAGEPluginHook.exe.windows.
        /// </summary>
        private static void VersionStandIn()
        {
            // Matched case-insensitively so any spelling of the file name in the game folder is
            // found.
            string exe = Directory.GetFiles(s_root).FirstOrDefault(f =>
                string.Equals(Path.GetFileName(f), "RAGEPluginHook.exe", StringComparison.OrdinalIgnoreCase));
            if (exe == null) return;
            byte[] stub;
            using (var mine = typeof(Host).Assembly.GetManifestResourceStream("RagePluginHook.VersionStub.dll"))
            using (var memory = new MemoryStream()) { mine.CopyTo(memory); stub = memory.ToArray(); }
            byte[] current = File.ReadAllBytes(exe);
            // The stub is already in place, so nothing is written and the .windows copy keeps the
            // real launcher instead of the stub.
            if (current.Length == stub.Length && current.SequenceEqual(stub)) return;
            // The backup is written first, so the original bytes exist on disk before the exe is
            // overwritten.
            File.WriteAllBytes(exe + ".windows", current);
            File.WriteAllBytes(exe, stub);
            Log("RAGEPluginHook.exe: the Windows launcher is kept as RAGEPluginHook.exe.windows; a stand-in with " +
                "RPH's version (1.98) takes its place for plugins' version checks.");
        }

        private static void LoadAll()
        {
            string dir = Path.Combine(s_root, "Plugins");
            if (!Directory.Exists(dir)) { Log("No Plugins folder."); return; }
            // Files are sorted by path, so plugins start in a stable order; an exception from one
            // file is logged and the rest still load.
            foreach (string file in Directory.GetFiles(dir, "*.dll").OrderBy(f => f))
            {
                try { LoadOne(file); }
                catch (Exception e) { Log(Path.GetFileName(file) + ": couldn't load (" + e.GetType().Name + ": " + e.Message + ")"); }
            }
        }

        private static void LoadOne(string file)
        {
            // Returns without a message here because HasWindowsCode has already logged the file
            // once.
            if (HasWindowsCode(file)) return;
            Assembly assembly;
            try { assembly = Patcher.Load(file); }
            catch (Exception e) { Log(Path.GetFileName(file) + ": not a .NET plugin (" + e.GetType().Name + ": " + e.Message + ")"); return; }

            // Only an attribute declared on the assembly itself counts.
            PluginAttribute attribute = assembly.GetCustomAttributes(typeof(PluginAttribute), false)
                .OfType<PluginAttribute>().FirstOrDefault();
            // Without [Plugin], only an EntryPoint class with a static Main() makes an assembly a plugin.
            Type entryType = attribute != null ? null :                      // marked: trust the marker
                SafeTypes(assembly).FirstOrDefault(t => t.Name == "EntryPoint"
                    && t.GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
            if (attribute == null && entryType == null)
            {
                // Such assemblies stay on disk in Plugins, where Resolve can find them when a
                // plugin references them.
                Log(Path.GetFileName(file) + ": a library (no [Plugin] attribute or EntryPoint.Main), loaded on demand.");
                return;
            }

            // Without an attribute name, the file name without .dll names the plugin.
            var plugin = new Plugin { Name = attribute?.Name ?? Path.GetFileNameWithoutExtension(file), File = file, Assembly = assembly };
            // The entry is the attribute's EntryPoint or a parameterless static Main; the exit is
            // the ExitPoint or a one-parameter OnUnload, which Unload calls with the terminating
            // flag.
            MethodInfo entry = FindMethod(assembly, attribute?.EntryPoint, "Main", 0);
            plugin.Exit = FindMethod(assembly, attribute?.ExitPoint, "OnUnload", 1);
            // A plugin without an entry is never added to s_plugins, so it is never unloaded
            // either.
            if (entry == null) { Log(plugin.Name + ": no entry point (a static Main())."); return; }
            s_plugins.Add(plugin);
            Log("Loading " + plugin.Name + " (" + Path.GetFileName(file) + ") by " + (attribute?.Author ?? "unknown") +
                ": entry " + entry.DeclaringType.FullName + "." + entry.Name);

            LoadingPlugin = plugin; // entities created while the fiber is set up count as the plugin's
            var fiber = new GameFiber(() =>
            {
                // Reflection wraps the plugin's exceptions in TargetInvocationException; a
                // GameFiber.AbortedException inside ends the fiber quietly, and anything else is
                // logged as a crash.
                try { entry.Invoke(null, null); }
                catch (TargetInvocationException e) when (e.InnerException is GameFiber.AbortedException) { }
                catch (TargetInvocationException e) { Log(plugin.Name + " crashed: " + e.InnerException); }
            }, plugin.Name);
            fiber.m_entry = true;
            // Unload finds this plugin's fibers through m_plugin, and TrackCreated uses it to
            // credit entities.
            fiber.m_plugin = plugin;
            // Cleared before Start, so entities created later on the main thread aren't charged to
            // this plugin.
            LoadingPlugin = null;
            fiber.Start();
        }

        private static Type[] SafeTypes(Assembly assembly)
        {
            // If some types fail to load, the types that did load are still searched instead of
            // the plugin being rejected.
            try { return assembly.GetTypes(); }
            // Keep the types that did load.
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }

        /// <summary>
        /// Finds a static method: the one named by spec ("Namespace.Class.Method") when given, otherwise one
        /// called name with count parameters, preferring a class named EntryPoint.
        /// </summary>
        private static MethodInfo FindMethod(Assembly assembly, string spec, string name, int count)
        {
            Type[] types;
            try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            Func<MethodInfo, bool> take =
                m => m.Name == name && m.GetParameters().Length == count;
            Func<Type, MethodInfo> pick =
                t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).FirstOrDefault(take);

            // The spec splits at its last dot: "MyMod.EntryPoint.Main" gives type
            // "MyMod.EntryPoint" and method "Main". A spec with no dot, or one starting with a
            // dot, gives null.
            if (!string.IsNullOrEmpty(spec))
            {
                int dot = spec.LastIndexOf('.');
                Type type = dot > 0 ? types.FirstOrDefault(t => t.FullName == spec.Substring(0, dot)) : null;
                return type?.GetMethod(spec.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            }
            // Classes named EntryPoint are searched first, then every type in GetTypes order; the
            // first static method matching the name and parameter count wins.
            return types.Where(t => t.Name == "EntryPoint").Select(pick).FirstOrDefault(m => m != null)
                ?? types.Select(pick).FirstOrDefault(m => m != null);
        }

        internal static void Unload(Plugin plugin, bool terminating)
        {
            // A null plugin or one already unloading is ignored, so unloading twice does nothing.
            if (plugin == null || plugin.Unloading) return;
            plugin.Unloading = true;
            // The exit handler runs before the fibers are aborted; its exception is logged, and
            // the rest of the unload still runs.
            try { plugin.Exit?.Invoke(null, new object[] { terminating }); }
            catch (Exception e) { Log(plugin.Name + ": unload handler failed: " + (e.InnerException ?? e)); }
            // Locked because OnTick snapshots the same fiber list.
            lock (GameFiber.s_all)
                foreach (GameFiber f in GameFiber.s_all.Where(f => f.m_plugin == plugin))
                    f.RequestAbort();
            Entity[] created;
            // Copied and cleared under the lock, then dismissed outside it; each entity has its
            // own try, so one failure doesn't stop the rest.
            lock (plugin.Created) { created = plugin.Created.ToArray(); plugin.Created.Clear(); }
            foreach (Entity entity in created) try { if (entity.IsValid()) entity.Dismiss(); } catch { }
            Log("Unloaded " + plugin.Name + ".");
        }

        private static void UnloadAll(bool terminating)
        {
            foreach (Plugin plugin in s_plugins.ToArray()) Unload(plugin, terminating);
        }

        // Key state of this frame and of the frame before, read each tick.
        private static readonly bool[] s_keys = new bool[256], s_keysBefore = new bool[256];

        /// <summary>
        /// The low 16 bits drop the modifier flags from Keys; this is true only on the frame the
        /// key went down.
        /// </summary>
        internal static bool KeyDown(Keys key)
        { int c = (int)key & 0xFFFF; return c < 256 && s_keys[c] && !s_keysBefore[c]; }
        internal static bool KeyDownNow(Keys key)
        { int c = (int)key & 0xFFFF; return c < 256 && s_keys[c]; }
        internal static Keys[] KeysDownNow()
        {
            var keys = new List<Keys>();
            // Index 0 is skipped because it isn't a key; the other lists skip it the same way.
            for (int i = 1; i < 256; ++i) if (s_keys[i]) keys.Add((Keys)i);
            return keys.ToArray();
        }
        internal static List<Keys> KeysPressedThisTick()
        {
            var keys = new List<Keys>();
            for (int i = 1; i < 256; ++i) if (s_keys[i] && !s_keysBefore[i]) keys.Add((Keys)i);
            return keys;
        }
        internal static List<Keys> KeysReleasedThisTick()
        {
            var keys = new List<Keys>();
            for (int i = 1; i < 256; ++i) if (!s_keys[i] && s_keysBefore[i]) keys.Add((Keys)i);
            return keys;
        }

        /// <summary>Record an entity spawned by the calling plugin so UnloadPlugin can dismiss it with the rest.</summary>
        internal static void TrackCreated(Entity entity)
        {
            // The current fiber's plugin takes precedence; LoadingPlugin covers entities created
            // during LoadOne's setup.
            Plugin plugin = GameFiber.Current?.m_plugin ?? LoadingPlugin;  // main thread during plugin load
            if (plugin != null && entity != null)
                lock (plugin.Created) plugin.Created.Add(entity);
        }

        /// <summary>
        /// The game counts as ready after 60 consecutive frames with no loading screen, an existing player ped
        /// and the screen faded in.
        /// </summary>
        private static bool GameReady()
        {
            // All three checks must pass in the same frame for it to count as healthy.
            bool healthy = !Native.Shv.Bool("GET_IS_LOADING_SCREEN_ACTIVE")
                && Native.Shv.Bool("DOES_ENTITY_EXIST", (NativeArgument)(uint)Native.Shv.Int("PLAYER_PED_ID"))
                && Native.Shv.Bool("IS_SCREEN_FADED_IN");
            s_readyTicks = healthy ? s_readyTicks + 1 : 0;
            // If a loading screen shows on frame 30, the count restarts at 0, and the game is
            // ready at the 60th healthy frame after it.
            return s_readyTicks >= 60;
        }

        private void OnTick(object sender, EventArgs e)
        {
            // The previous state moves to s_keysBefore before sampling, so the edge checks compare
            // this frame with the last one.
            for (int i = 1; i < 256; ++i) { s_keysBefore[i] = s_keys[i]; s_keys[i] = GTA.Game.IsKeyPressed((Keys)i); }
            // While a plugin pauses the game, the frontend accept control counts as Enter.
            if (Game.PausedByPlugin && Native.Shv.Pressed(201))
                s_keys[(int)Keys.Enter] = true;

            if (!s_loaded)
            {
                // Returns before any fiber is resumed, so nothing a plugin does runs until the
                // world is up.
                if (!GameReady()) return;  // plugins start once the world is up
                s_loaded = true;
                Log("The game has loaded: starting plugins.");
                LoadAll();
                // Runs once, after LoadAll, so the commands from PG_RPH_COMMANDS see the loaded
                // plugins.
                CommandConsole.RunScript(System.Environment.GetEnvironmentVariable("PG_RPH_COMMANDS"));
            }

            Game.OnFrame();
            long now = Environment.TickCount64Ms();
            GameFiber[] fibers;
            // A snapshot, so fibers that start or end inside Resume don't change the list being
            // iterated.
            lock (GameFiber.s_all) fibers = GameFiber.s_all.ToArray();
            // Each fiber is resumed at most once per frame, and only if Ready accepts this frame's
            // timestamp.
            foreach (GameFiber fiber in fibers) if (fiber.Ready(now)) fiber.Resume();
            // Drawing runs after the fibers, in the same frame.
            try { Game.RaiseFrameRender(); } catch (Exception x) { Log("Frame drawing failed: " + x.GetType().Name + ": " + x.Message); }
        }
    }

    /// <summary>
    /// Mono.Cecil and PresentationCore, shipped as resources of this assembly and loaded on first request.
    /// </summary>
    internal static class EmbeddedAssemblies
    {
        /// <summary>
        /// Caches each loaded assembly, so every request for a name gets the same assembly and its
        /// types stay compatible.
        /// </summary>
        private static readonly Dictionary<string, Assembly> s_loaded = new Dictionary<string, Assembly>();

        internal static Assembly Get(string name)
        {
            // Only these two names are served from resources; any other name returns null so other
            // resolvers can try.
            if (name != "PresentationCore" && name != "Mono.Cecil") return null;
            lock (s_loaded)
            {
                Assembly loaded;
                if (s_loaded.TryGetValue(name, out loaded)) return loaded;
                using (var stream = typeof(EmbeddedAssemblies).Assembly.GetManifestResourceStream("RagePluginHook." + name + ".dll"))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return s_loaded[name] = Assembly.Load(memory.ToArray());
                }
            }
        }

        /// <summary>
        /// The module initializer runs before any other code in this assembly, so the embedded
        /// dependencies resolve even before Host is constructed.
        /// </summary>
        [ModuleInitializer]
        internal static void OnLoad()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => Get(new AssemblyName(e.Name).Name);
        }
    }
}
