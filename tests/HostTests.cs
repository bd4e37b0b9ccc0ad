// The host's rules: which files become plugins, how entry and exit points are found, what unloading does, and how
// the console script reads its commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Cecil;
using Rage;
using Rage.Attributes;
using Xunit;

namespace RagePluginHook.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, and these share Host.s_plugins,
    /// GameFiber.s_all, Host.LoadingPlugin and the log drained by InProcess.TakeLog.
    /// </summary>
    [Collection("in-process")]
    public sealed class HostTests
    {
        [Fact]
        public void LoadOne_StartsPluginsAndTellsEveryOtherFile()
        {
            // The GUID in "N" form is 32 hex digits with no dashes, so every run gets a folder of
            // its own and no earlier files can leak in.
            string dir = Path.Combine(Path.GetTempPath(), "rph-load-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The two built test plugins are copied from the "plugins" folder under
            // GameFolder.Output; the other files are made here, one for each way a file can fail
            // to become a plugin.
            foreach (string plugin in new[] { "TestPlugin.dll", "TestLib.dll" })
                File.Copy(Path.Combine(GameFolder.Output, "plugins", plugin), Path.Combine(dir, plugin));
            // The last argument is false here and true for Mixed, and only Mixed is later reported
            // as Windows machine code.
            GameFolder.Library(Path.Combine(dir, "Library.dll"), "Library", new Version(1, 0), false);
            GameFolder.Library(Path.Combine(dir, "Mixed.dll"), "Mixed", new Version(1, 0), true);
            // A .dll that is plain text, which LoadOne must report as a BadImageFormatException
            // and not throw.
            File.WriteAllText(Path.Combine(dir, "Text.dll"), "not an assembly");
            // Mono.Cecil writes an assembly that carries [Plugin("Marked")] but has no static
            // Main, so it reaches the "no entry point" message and not the library one.
            using (var marked = AssemblyDefinition.CreateAssembly(new AssemblyNameDefinition("Marked", new Version(1, 0)), "Marked", ModuleKind.Dll))
            {
                // PluginAttribute's one-string constructor is imported into the new module so the
                // attribute can refer to it.
                var attribute = new CustomAttribute(marked.MainModule.ImportReference(typeof(PluginAttribute).GetConstructor(new[] { typeof(string) })));
                attribute.ConstructorArguments.Add(new CustomAttributeArgument(marked.MainModule.TypeSystem.String, "Marked"));
                marked.CustomAttributes.Add(attribute);
                marked.Write(Path.Combine(dir, "Marked.dll"));
            }
            // This drains the earlier log so that the TakeLog after the loop holds only these
            // loads.
            InProcess.TakeLog();
            // Mixed is loaded twice. The Assert.Single below checks that the second load writes no
            // second message.
            foreach (string file in new[] { "TestPlugin", "TestLib", "Library", "Mixed", "Mixed", "Text", "Marked" })
                InProcess.Call(typeof(Host), "LoadOne", Path.Combine(dir, file + ".dll"));
            string log = InProcess.TakeLog();

            // The plugins are copied out and the shared list is cleared at once, so later tests
            // start with no plugins even if an assertion fails.
            Host.Plugin[] loaded = Host.s_plugins.ToArray();
            Host.s_plugins.Clear();
            GameFiber[] entries;
            // The loaded plugins' fibers are read under s_all's lock and picked by m_plugin.
            lock (GameFiber.s_all) entries = GameFiber.s_all.Where(f => loaded.Contains(f.m_plugin)).ToArray();
            // RequestAbort and then one Resume let each entry fiber unwind, so none stays alive
            // into later tests.
            foreach (GameFiber fiber in entries) { fiber.RequestAbort(); fiber.Resume(); }

            // Only the two real plugins are added, in load order. Library, Mixed, Text and Marked
            // are logged but not added.
            Assert.Equal(new[] { "TestPlugin", "TestLib" }, loaded.Select(p => p.Name));
            // TestPlugin's exit is Entry.Stop. TestLib has no named exit, so it gets its OnUnload
            // method.
            Assert.Equal("TestPlugin.Entry.Stop", loaded[0].Exit.DeclaringType.FullName + "." + loaded[0].Exit.Name);
            Assert.Equal("OnUnload", loaded[1].Exit.Name);
            // There is exactly one entry fiber for each plugin, in the same order as the plugins.
            Assert.Equal(loaded, entries.Select(f => f.m_plugin));
            Assert.All(entries, f => Assert.True(f.IsEntryFiber));
            Assert.Null(Host.LoadingPlugin);
            // The word after "by" is the author when the plugin names one and "unknown" otherwise.
            // The entry is written as type name then method name.
            Assert.Contains("Loading TestPlugin (TestPlugin.dll) by tests: entry TestPlugin.Entry.Start", log);
            Assert.Contains("Loading TestLib (TestLib.dll) by unknown: entry EntryPoint.Main", log);
            Assert.Contains("Library.dll: a library (no [Plugin] attribute or EntryPoint.Main), loaded on demand.", log);
            Assert.Single(log.Split('\n'), l => l.Contains("Mixed.dll: Windows machine code"));
            Assert.Contains("Text.dll: not a .NET plugin (BadImageFormatException", log);
            Assert.Contains("Marked: no entry point (a static Main()).", log);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Resolve_SearchesTheGameThenPluginsThenScriptsAfterTheHostAndEmbedded()
        {
            // Each name below appears in two folders with versions that differ only in the last
            // part, so the returned version shows which folder won.
            string root = Path.Combine(Path.GetTempPath(), "rph-resolve-" + Guid.NewGuid().ToString("N"));
            foreach (string dir in new[] { "Plugins", "scripts" }) Directory.CreateDirectory(Path.Combine(root, dir));
            GameFolder.Library(Path.Combine(root, "RootFirst.dll"), "RootFirst", new Version(1, 0, 0, 0), false);
            GameFolder.Library(Path.Combine(root, "Plugins/RootFirst.dll"), "RootFirst", new Version(1, 0, 0, 1), false);
            GameFolder.Library(Path.Combine(root, "Plugins/PluginsFirst.dll"), "PluginsFirst", new Version(2, 0, 0, 1), false);
            GameFolder.Library(Path.Combine(root, "scripts/PluginsFirst.dll"), "PluginsFirst", new Version(2, 0, 0, 2), false);
            GameFolder.Library(Path.Combine(root, "scripts/ScriptsOnly.dll"), "ScriptsOnly", new Version(3, 0, 0, 0), false);
            // Machine is machine code in Plugins and managed in scripts. The null returned for it
            // shows the search stops at the first file it finds and does not go on to scripts.
            GameFolder.Library(Path.Combine(root, "Plugins/Machine.dll"), "Machine", new Version(1, 0), true);
            GameFolder.Library(Path.Combine(root, "scripts/Machine.dll"), "Machine", new Version(1, 0), false);
            // s_root is set through reflection so the search runs in the temp folder. The finally
            // block puts null back.
            FieldInfo field = typeof(Host).GetField("s_root", BindingFlags.NonPublic | BindingFlags.Static);
            field.SetValue(null, root);
            // Resolve is called the way an AssemblyResolve handler is: the sender is null and the
            // ResolveEventArgs carries the requested name.
            Func<string, Assembly> resolve = name => (Assembly)InProcess.Call(typeof(Host), "Resolve", null, new ResolveEventArgs(name));
            try
            {
                // Any version of the host's own name resolves to the running host assembly.
                Assert.Same(typeof(Host).Assembly, resolve("RagePluginHook, Version=9.9.9.9"));
                Assembly wpf = resolve("PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
                Assert.Equal("PresentationCore", wpf.GetName().Name);
                // Asking again by the bare name returns the same Assembly object, so
                // PresentationCore is loaded only once.
                Assert.Same(wpf, resolve("PresentationCore"));
                Assert.Equal(new Version(1, 0, 0, 0), resolve("RootFirst").GetName().Version);
                Assert.Equal(new Version(2, 0, 0, 1), resolve("PluginsFirst").GetName().Version);
                Assert.Equal(new Version(3, 0, 0, 0), resolve("ScriptsOnly").GetName().Version);
                Assert.Null(resolve("Machine"));
                Assert.Null(resolve("Nowhere"));
            }
            finally { field.SetValue(null, null); Directory.Delete(root, true); }
        }

        /// <summary>
        /// Find runs FindMethod on this test assembly. spec is a "Namespace.Type.Method" name or
        /// null, name is the method to search for when spec is null, and count is the required
        /// number of parameters.
        /// </summary>
        private static MethodInfo Find(string spec, string name, int count) =>
            (MethodInfo)InProcess.Call(typeof(Host), "FindMethod", typeof(HostTests).Assembly, spec, name, count);

        [Fact]
        public void FindMethod_TakesTheNamedMethodElseAnEntryPointClassFirst()
        {
            // A full spec reaches even a private static method, and it ignores the name argument.
            Assert.Equal(typeof(Subjects.Other).GetMethod("Begin", BindingFlags.NonPublic | BindingFlags.Static),
                Find("RagePluginHook.Tests.Subjects.Other.Begin", "Main", 0));
            // A spec with no type part, an empty type part, or an unknown type gives null and does
            // not throw.
            Assert.Null(Find("Begin", "Main", 0));
            Assert.Null(Find(".Begin", "Main", 0));
            Assert.Null(Find("RagePluginHook.Tests.Subjects.Missing.Begin", "Main", 0));
            // With no spec, a class named EntryPoint is tried first, so its Main wins over
            // Other.Main.
            Assert.Equal(typeof(Subjects.EntryPoint), Find(null, "Main", 0).DeclaringType);
            // EntryPoint has no OnUnload, so the search goes on to the other types. The count must
            // match: Other.OnUnload takes one parameter, so asking for two finds nothing.
            Assert.Equal(typeof(Subjects.Other), Find(null, "OnUnload", 1).DeclaringType);
            Assert.Null(Find(null, "OnUnload", 2));
        }

        [Fact]
        public void Unload_RunsTheExitOnceAbortsTheFibersAndDismissesWhatThePluginMade()
        {
            // The "Record" exit writes to Exits.Calls, which the assertions read after the two
            // unloads.
            Host.Plugin plugin = InProcess.Plugin("Unloaded", "Record");
            // kept and last are valid, gone is invalid, and failing throws when dismissed. The
            // expected counts 1,0,0,1 show that invalid entities are skipped and a throwing one
            // does not stop the rest.
            Probe kept = new Probe(1), gone = new Probe(2) { Valid = false }, failing = new Probe(3) { Fails = true }, last = new Probe(4);
            plugin.Created.AddRange(new Entity[] { kept, gone, failing, last });
            bool unwound = false;
            // The fiber is created while LoadingPlugin is set, so it is credited to the plugin.
            // Clearing LoadingPlugin straight after keeps anything else from being credited to it.
            Host.LoadingPlugin = plugin;
            var fiber = new GameFiber(() => { try { GameFiber.Hibernate(); } finally { unwound = true; } });
            Host.LoadingPlugin = null;
            // Start and one Resume bring the fiber into Hibernate, where the abort must later
            // reach it.
            fiber.Start();
            fiber.Resume();
            Exits.Calls = "";
            InProcess.TakeLog();

            // Unload is called twice with different flags, but only "exit(False)" is recorded. The
            // exit runs once, with the first call's flag.
            Host.Unload(plugin, false);
            Host.Unload(plugin, true);

            Assert.Equal("exit(False)", Exits.Calls);
            Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { kept, gone, failing, last }.Select(p => p.Dismissed));
            Assert.Empty(plugin.Created);
            // The abort makes the hibernating fiber ready at once. The next Resume runs its
            // finally block, and then the fiber is no longer alive.
            Assert.True(fiber.Ready(Rage.Environment.TickCount64Ms()));
            fiber.Resume();
            Assert.True(unwound && !fiber.IsAlive);
            Assert.Contains("Unloaded Unloaded.", InProcess.TakeLog());
        }

        [Fact]
        public void Unload_OnTheGamesStopGivesEveryPluginTheFlagAndSurvivesAFailingExit()
        {
            // The "Throw" exit fails with "exit fails", while Recording's exit records its call.
            Host.Plugin failing = InProcess.Plugin("Failing", "Throw"), recording = InProcess.Plugin("Recording", "Record");
            var made = new Probe(5);
            failing.Created.Add(made);
            Host.s_plugins.AddRange(new[] { failing, recording });
            Exits.Calls = "";
            InProcess.TakeLog();
            // UnloadAll(true) is what the game's stop calls. The finally block empties the shared
            // list even if the call throws.
            try { InProcess.Call(typeof(Host), "UnloadAll", true); }
            finally { Host.s_plugins.Clear(); }

            // "exit(True)" shows that Recording still got the flag after Failing's exit threw. The
            // probe's count of 1 shows that Failing's entities were still dismissed.
            Assert.Equal("exit(True)", Exits.Calls);
            Assert.Equal(1, made.Dismissed);
            Assert.Contains("Failing: unload handler failed: System.InvalidOperationException: exit fails", InProcess.TakeLog());
        }

        private static void Console(string line)
        {
            // Last is reset so that a command that never ran leaves null behind.
            Subjects.Commands.Last = null;
            // The added plugin's name, "Console", is the prefix of the console's messages checked
            // below.
            Host.s_plugins.Add(InProcess.Plugin("Console"));
            try { CommandConsole.Run(line); }
            finally { Host.s_plugins.Clear(); }
        }

        [Fact]
        public void Console_FindsCommandsByNameAndParsesArgumentsWithDefaults()
        {
            // Command names match in any case. "yes" comes out as False, "extrasunny" becomes
            // ExtraSunny, and the omitted scale and text keep their declared defaults of 1.5 and
            // null.
            Console("ECHO 7 yes extrasunny");
            Assert.Equal("7 False ExtraSunny 1.5 null", Subjects.Commands.Last);
            // Extra spaces are skipped, "TRUE" parses, and the word past the last parameter
            // ("extra") is dropped.
            Console("  echo  1  TRUE  clear  2.5  text  extra  ");
            Assert.Equal("1 True Clear 2.5 text", Subjects.Commands.Last);
            // Missing required arguments get their type's default (0 and False), while optional
            // ones still take their declared defaults.
            Console("echo");
            Assert.Equal("0 False ExtraSunny 1.5 null", Subjects.Commands.Last);
            // The attribute's Name replaces the method's name: "renamed" runs Something, and
            // "Something" is reported as not found.
            Console("renamed");
            Assert.Equal("renamed", Subjects.Commands.Last);
            InProcess.TakeLog();
            // An empty line logs nothing at all.
            Console("");
            Assert.Equal("", InProcess.TakeLog());
            Console("Something");
            // A throwing command is caught and logged with the plugin name, the command name and
            // the exception.
            Console("fail");
            string log = InProcess.TakeLog();
            Assert.Contains("Console: no command named Something.", log);
            Assert.Contains("Console: fail failed: System.InvalidOperationException: boom", log);
        }

        [Fact]
        public void ConsoleScript_RunsOnAFiberAndWaits()
        {
            Host.s_plugins.Add(InProcess.Plugin("Console"));
            try
            {
                // ';' separates the commands, and "wait" puts the script's fiber to sleep between
                // them.
                CommandConsole.RunScript("echo 1 1 clear ; wait ; echo 2 1 clear");
                GameFiber script;
                // The newest fiber named "console script" is the one this call started.
                lock (GameFiber.s_all) script = GameFiber.s_all.Last(f => f.Name == "console script");
                // The first Resume runs the first echo and stops at the wait.
                script.Resume();
                long now = Rage.Environment.TickCount64Ms();
                Assert.Equal("1 True Clear 1.5 null", Subjects.Commands.Last);
                // The wait wakes between 900 and 1000 ms after now: the fiber is not ready at
                // now+900 but is ready at now+1000.
                Assert.True(script.IsSleeping && !script.Ready(now + 900) && script.Ready(now + 1000));
                // The second Resume runs the last echo, and the script's fiber then ends.
                script.Resume();
                Assert.Equal("2 True Clear 1.5 null", Subjects.Commands.Last);
                Assert.False(script.IsAlive);
            }
            finally { Host.s_plugins.Clear(); }
        }
    }

    namespace Subjects
    {
        /// <summary>
        /// FindMethod prefers this class when no spec is given, so its private Main is the one
        /// found.
        /// </summary>
        internal static class EntryPoint
        {
            private static void Main() { }
        }

        /// <summary>
        /// This Main loses to EntryPoint.Main. Begin can only be reached by a full spec, and
        /// OnUnload takes one bool.
        /// </summary>
        internal static class Other
        {
            private static void Main() { }
            private static void Begin() { }
            private static void OnUnload(bool terminating) { }
        }

        internal static class Commands
        {
            /// <summary>
            /// Last holds the text of the command that ran last. The Console helper resets it to
            /// null before each line.
            /// </summary>
            internal static string Last;

            /// <summary>
            /// scale is printed with the invariant culture, so it reads "1.5" on any thread
            /// culture.
            /// </summary>
            [ConsoleCommand]
            private static void Command_Echo(int number, bool flag, WeatherType weather, float scale = 1.5f, string text = null) =>
                Last = number + " " + flag + " " + weather + " " + scale.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (text ?? "null");

            [ConsoleCommand(Name = "Renamed")]
            private static void Something() => Last = "renamed";

            [ConsoleCommand]
            private static void Fail() => throw new InvalidOperationException("boom");
        }
    }
}
