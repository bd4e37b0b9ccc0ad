using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace Rage
{
    /// <summary>
    /// Load-time adapter for plugin assemblies. When a plugin has calls to adapt,
    /// a rewritten copy (the file name plus ".rph") is loaded in its place:
    /// 
    /// * File paths. Calls that take a file path pass it through
    ///   <see cref="PathShim.Fix"/> first, and Assembly.LoadFrom / LoadFile
    ///   calls go to <see cref="PathShim"/> instead.
    /// * Dynamic code. Json.NET's JsonTypeReflector is made to report that
    ///   dynamic code generation is unavailable.
    /// </summary>
    internal static class Patcher
    {
        private static int[] PathArguments(MethodReference m)
        {
            string type = m.DeclaringType.FullName;
            // An entry in the explicit table wins over the first-argument rule, so calls with
            // several path parameters get every one of them adapted.
            if (s_paths.TryGetValue(type + "::" + m.Name, out var indices)) return indices;
            // Members listed in s_skip are never adapted, whatever their parameters.
            if (!s_firstArgumentTypes.Contains(type) || s_skip.Contains(m.Name)) return null;
            // An instance member takes a path only where it saves, loads, copies or moves a file; the others take
            // text, XML names or search patterns.
            if (m.HasThis && m.Name != ".ctor" && !s_instancePaths.Contains(m.Name)) return null;

            // XmlTextReader(string url, XmlNodeType fragmentType, XmlParserContext) is mostly
            // used for parsing XML from page fragments, which we do not track.
            if (type == "System.Xml.XmlTextReader" && m.Parameters.Count > 1 &&
                m.Parameters[1].ParameterType.FullName == "System.Xml.XmlNodeType") return null;

            // Only a string first parameter counts; overloads taking a Stream or a reader are left
            // alone.
            return m.Parameters.Count > 0 && m.Parameters[0].ParameterType.MetadataType == MetadataType.String
                ? new int[] { 0 }
                : null;
        }

        /// <summary>
        /// The assembly to load in place of a plugin file: a rewritten copy with
        /// its file paths adapted when needed, otherwise the file itself.
        /// </summary>
        internal static Assembly Load(string file)
        {
            // The cache is keyed by the full path, compared without case, so two spellings of one
            // plugin file load only once.
            string full = Path.GetFullPath(file);
            lock (s_loaded)
            {
                if (s_loaded.TryGetValue(full, out var cached)) return cached;
                // With no rewritten copy the plugin file itself is loaded.
                var assembly = Assembly.LoadFrom(PatchedCopy(full) ?? full);
                s_loaded[full] = assembly;
                return assembly;
            }
        }

        private static string PatchedCopy(string file)
        {
            string copy = file + ".rph";
            try
            {
                // Location is empty for an assembly loaded from bytes; the check below then
                // compares against the plugin alone.
                var myself = typeof(Patcher).Assembly.Location;

                // A rewritten copy newer than both the plugin and this assembly can be reused.
                if (File.Exists(copy) && File.GetLastWriteTimeUtc(copy) >= File.GetLastWriteTimeUtc(file)
                    && File.GetLastWriteTimeUtc(copy) >= File.GetLastWriteTimeUtc(myself == "" ? file : myself))
                    return copy;

                // Shared with the resolver so an assembly is read at most once per rewrite, and
                // the plugin can resolve references to itself.
                var read = new Dictionary<string, AssemblyDefinition>();
                int changed;
                using (var resolver = Resolver(file, read))
                {
                    // Immediate, fully in memory so the file stays writable.
                    var parameters = new ReaderParameters
                    {
                        ReadingMode = ReadingMode.Immediate,
                        InMemory = true,
                        ReadSymbols = false,
                        AssemblyResolver = resolver
                    };
                    using (var module = ModuleDefinition.ReadModule(file, parameters))
                    {
                        // Registered before rewriting so references back to the plugin's own
                        // assembly resolve to this definition.
                        read[module.Assembly.Name.Name] = module.Assembly;
                        changed = Rewrite(module);
                        if (changed == 0)
                        {
                            // A stale copy from an earlier run is removed so it cannot be reused
                            // by the timestamp check.
                            if (File.Exists(copy)) File.Delete(copy);
                            return null;
                        }

                        // Writing happens while the module is still open; with InMemory the source
                        // file is not locked, so the copy can sit beside it.
                        module.Write(copy);
                    }
                }

                Host.Log($"{Path.GetFileName(file)}: {changed} file path call(s) adapted to this device's files.");
                return copy;
            }
            catch (Exception ex)
            {
                // Any failure falls back to the unmodified plugin rather than stopping it from
                // loading.
                Host.Log($"{Path.GetFileName(file)}: loaded unchanged (its file paths stay Windows-style): {ex.GetType().Name}: {ex.Message}");
                // A partly written copy is removed so the timestamp check never reuses it.
                try { if (File.Exists(copy)) File.Delete(copy); } catch { }
                return null;
            }
        }

        /// <summary>
        /// A resolver that searches only the framework folders of the running process, and on a miss
        /// looks in the plugin's own folder and the game's plugin and script folders.
        /// </summary>
        internal static DefaultAssemblyResolver Resolver(string file, Dictionary<string, AssemblyDefinition> read)
        {
            // Disposed by the caller, which also releases the assemblies Cecil cached for it.
            var resolver = new DefaultAssemblyResolver();
            // Cecil's default search directories are dropped.
            foreach (string directory in resolver.GetSearchDirectories()) resolver.RemoveSearchDirectory(directory);
            // The folders of the assemblies already loaded into this process are searched instead.
            try
            {
                // Folders are probed only when they exist; any failure leaves the resolver with
                // whatever was added so far.
                foreach (string directory in FrameworkFolders().Distinct())
                    if (Directory.Exists(directory)) resolver.AddSearchDirectory(directory);
            }
            catch { }
            // Probe order: the plugin's folder first, then the game root and its plugin and script
            // folders.
            var mods = new List<string> { Path.GetDirectoryName(file) };
            if (PathShim.Root != null)
                mods.AddRange(new[] { PathShim.Root, Path.Combine(PathShim.Root, "Plugins"), Path.Combine(PathShim.Root, "Plugins", "LSPDFR"), Path.Combine(PathShim.Root, "scripts") });
                
            resolver.ResolveFailure += (sender, name) =>
            {
                // Assemblies read earlier in this rewrite are returned from the shared dictionary.
                if (read.TryGetValue(name.Name, out var read_)) return read_;
                // References to RagePluginHook resolve to this assembly.
                string source = name.Name == "RagePluginHook" && !string.IsNullOrEmpty(typeof(Patcher).Assembly.Location)
                    ? typeof(Patcher).Assembly.Location
                    : mods.Where(Directory.Exists).Select(d => Path.Combine(d, name.Name + ".dll")).FirstOrDefault(File.Exists);
                // A null result lets Cecil report the reference as unresolved.
                if (source == null) return null;
                try
                {
                    var definition = AssemblyDefinition.ReadAssembly(source,
                        new ReaderParameters { ReadingMode = ReadingMode.Immediate, AssemblyResolver = (IAssemblyResolver)sender });
                    // Cached so later references to the same name reuse this definition.
                    return read[name.Name] = definition;
                }
                catch { return null; }
            };
            return resolver;
        }

        /// <summary>The folders holding the runtime's, the script host's and this assembly's own files.</summary>
        private static IEnumerable<string> FrameworkFolders()
        {
            foreach (var type in new[] { typeof(object), typeof(GTA.Script), typeof(System.Uri), typeof(Patcher) })
            {
                string location = null;
                // Location can throw or be empty for dynamic or in-memory assemblies; those are
                // skipped.
                try { location = type.Assembly.Location; } catch { }
                if (!string.IsNullOrEmpty(location)) yield return Path.GetDirectoryName(location);
            }
        }

        /// <returns>How many call sites were adapted.</returns>
        private static int Rewrite(ModuleDefinition module)
        {
            MethodReference pathFix = null;
            MethodReference runtimeFix = null;
            MethodReference fileFix = null;
            int changed = 0;
            foreach (TypeDefinition type in module.GetTypes())
                foreach (MethodDefinition method in type.Methods)
                {
                    if (!method.HasBody) continue;
                    Mono.Cecil.Cil.MethodBody body = method.Body;

                    // Returning false here makes Json.NET use reflection rather than emitting code
                    // at run time.
                    if (type.FullName == "Newtonsoft.Json.Serialization.JsonTypeReflector" && method.Name == "get_DynamicCodeGeneration")
                    {
                        // The whole body is replaced, so handlers and locals that referred to the
                        // old instructions go too.
                        body.Instructions.Clear();
                        body.ExceptionHandlers.Clear();
                        body.Variables.Clear();
                        var processor = body.GetILProcessor();
                        processor.Emit(OpCodes.Ldc_I4_0);
                        processor.Emit(OpCodes.Ret);
                        changed++;
                        continue;
                    }

                    // Copied to a list first because Wrap inserts instructions into the collection
                    // being walked.
                    foreach (Instruction instruction in body.Instructions.Where(i =>
                        (i.OpCode == OpCodes.Call || i.OpCode == OpCodes.Callvirt || i.OpCode == OpCodes.Newobj) && i.Operand is MethodReference).ToList())
                    {
                        MethodReference target = (MethodReference)instruction.Operand;
                        // Only static calls with one string parameter match; other overloads such
                        // as LoadFrom with a hash are left unchanged.
                        if (target.DeclaringType.FullName == "System.Reflection.Assembly" &&
                            instruction.OpCode == OpCodes.Call && target.Parameters.Count == 1 && target.Parameters[0].ParameterType.MetadataType == MetadataType.String &&
                            (target.Name == "LoadFrom" || target.Name == "LoadFile"))
                        {
                            // Assembly.LoadFrom(path) and Assembly.LoadFile(path) go to the
                            // methods of the same name on PathShim.
                            LongBranches(body);
                            // Swapping the operand is enough because the PathShim methods take the
                            // same argument and the stack layout stays the same.
                            instruction.Operand = target.Name == "LoadFrom"
                                ? (runtimeFix ?? (runtimeFix = module.ImportReference(typeof(PathShim).GetMethod(nameof(PathShim.LoadFrom)))))
                                : (fileFix ?? (fileFix = module.ImportReference(typeof(PathShim).GetMethod(nameof(PathShim.LoadFile)))));
                            changed++;
                            continue;
                        }
                        int[] paths = PathArguments(target);
                        if (paths == null) continue;
                        // Short branches can no longer be assumed to reach once these calls grow.
                        LongBranches(body);
                        pathFix ??= module.ImportReference(typeof(PathShim).GetMethod(nameof(PathShim.Fix)));
                        Wrap(body, instruction, target, paths, pathFix);
                        changed++;
                    }
                }

            return changed;
        }

        /// <summary>
        /// Short branches only reach 127 bytes, and instructions inserted between a branch and its
        /// target can push the target out of reach. Every short branch is widened up front instead.
        /// </summary>
        private static void LongBranches(Mono.Cecil.Cil.MethodBody body)
        {
            foreach (Instruction instruction in body.Instructions)
            {
                OpCode op = instruction.OpCode;
                // Only the short branch forms have ShortInlineBrTarget; every other instruction is
                // left as it is.
                if (op.OperandType != OperandType.ShortInlineBrTarget) continue;
                instruction.OpCode = op.Code switch
                {
                    Code.Br_S => OpCodes.Br,
                    Code.Brfalse_S => OpCodes.Brfalse,
                    Code.Brtrue_S => OpCodes.Brtrue,
                    Code.Beq_S => OpCodes.Beq,
                    Code.Bge_S => OpCodes.Bge,
                    Code.Bgt_S => OpCodes.Bgt,
                    Code.Ble_S => OpCodes.Ble,
                    Code.Blt_S => OpCodes.Blt,
                    Code.Bne_Un_S => OpCodes.Bne_Un,
                    Code.Bge_Un_S => OpCodes.Bge_Un,
                    Code.Bgt_Un_S => OpCodes.Bgt_Un,
                    Code.Ble_Un_S => OpCodes.Ble_Un,
                    Code.Blt_Un_S => OpCodes.Blt_Un,
                    Code.Leave_S => OpCodes.Leave,
                    _ => op
                }; // operand stays an Instruction, which is what the long forms take
            }
        }

        /// <summary>
        /// Redirects one call. The call's arguments are stored into local
        /// variables and loaded back, with each path passed through the fix on
        /// the way. The original call instruction becomes the first of the new
        /// ones, so branches that targeted the call still land on the sequence.
        /// </summary>
        private static void Wrap(Mono.Cecil.Cil.MethodBody body, Instruction call, MethodReference target, int[] paths, MethodReference fix)
        {
            var il = body.GetILProcessor();
            // The implicit instance is not among Parameters, so for instance calls it stays on the
            // stack under the stored arguments.
            int n = target.Parameters.Count;

            var slots = new VariableDefinition[n];
            for (int i = 0; i < n; i++)
            {
                slots[i] = new VariableDefinition(target.Parameters[i].ParameterType);
                body.Variables.Add(slots[i]);
            }

            // Pop right-to-left, push left-to-right, adapting whichever of
            // them are paths as they go past on the way back up.
            var replacement = new List<Instruction>();
            // Arguments sit on the stack with the last on top, so they are stored from the last to
            // the first. Example with two parameters: stloc 1, stloc 0, then ldloc 0 and ldloc 1.
            for (int i = n - 1; i >= 0; i--) replacement.Add(il.Create(OpCodes.Stloc, slots[i]));
            for (int i = 0; i < n; i++)
            {
                replacement.Add(il.Create(OpCodes.Ldloc, slots[i]));
                if (paths.Contains(i)) replacement.Add(il.Create(OpCodes.Call, fix));
            }

            // The new call keeps the opcode, so newobj, call and callvirt stay what they were.
            Instruction call_ = il.Create(call.OpCode, target);
            replacement.Add(call_);

            // The existing instruction is turned into the first store rather than replaced, so
            // branch targets and handler boundaries that point to it stay valid.
            call.OpCode = replacement[0].OpCode;
            call.Operand = replacement[0].Operand;
            Instruction previous = call;
            for (int i = 1; i < replacement.Count; i++)
            {
                il.InsertAfter(previous, replacement[i]);
                previous = replacement[i];
            }
        }

        // Declaring type and method name, then the indices of the parameters which are paths.
        private static readonly Dictionary<string, int[]> s_paths = new Dictionary<string, int[]>
        {
            ["System.IO.File::Copy"] = new[] { 0, 1 },
            ["System.IO.File::Move"] = new[] { 0, 1 },
            ["System.IO.File::Replace"] = new[] { 0, 1, 2 },
            ["System.IO.Directory::Move"] = new[] { 0, 1 },
        };

        /// <summary>
        /// These types' members take a path as their first parameter when that
        /// parameter is a string.
        /// </summary>
        private static readonly string[] s_firstArgumentTypes =
        {
            "System.IO.File", "System.IO.Directory",
            "System.IO.FileStream", "System.IO.StreamReader", "System.IO.StreamWriter",
            "System.IO.FileInfo", "System.IO.DirectoryInfo",
            "System.Xml.Linq.XDocument", "System.Xml.Linq.XElement", "System.Xml.XmlDocument",
            "System.Xml.XmlReader", "System.Xml.XmlWriter", "System.Xml.XmlTextReader", "System.Xml.XmlTextWriter",
            "System.Drawing.Image", "System.Drawing.Bitmap",
            "System.Media.SoundPlayer",
        };

        /// <summary>
        /// Members of those types whose first string argument is not a path.
        /// </summary>
        private static readonly HashSet<string> s_skip = new HashSet<string>
        {
            "GetCurrentDirectory", "SetCurrentDirectory", "GetLogicalDrives", "LoadXml", "Parse", "TryParse",
        };

        /// <summary>
        /// The instance members of those types whose first string argument is a path.
        /// </summary>
        private static readonly HashSet<string> s_instancePaths = new HashSet<string>
        {
            "Load", "Save", "CopyTo", "MoveTo", "Replace", "set_SoundLocation",
        };

        /// <summary>
        /// Assemblies already loaded, by the plugin file's full path.
        /// </summary>
        private static readonly Dictionary<string, Assembly> s_loaded = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
    }
}
