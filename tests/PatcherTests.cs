// Path adaptation's rules: what the rewrite changes in a plugin, when its rewritten copy is reused, and how PathShim
// finds a Windows-style path on this file system.
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Rage;
using Xunit;

namespace RagePluginHook.Tests
{
    /// <summary>
    /// Tests in this xUnit collection run one at a time, which matters because PathShim's test
    /// changes the process's working folder and the patched-copy test reads the shared InProcess
    /// log.
    /// </summary>
    [Collection("in-process")]
    public sealed class PatcherTests
    {
        private static readonly string s_plugin = Path.Combine(GameFolder.Output, "plugins", "TestPlugin.dll");

        /// <summary>
        /// InMemory reads the whole file into memory so it is not left open, and Immediate loads
        /// every method body up front, so the module can be rewritten and inspected afterwards.
        /// </summary>
        private static ModuleDefinition Read() =>
            ModuleDefinition.ReadModule(s_plugin, new ReaderParameters { ReadingMode = ReadingMode.Immediate, InMemory = true });

        /// <summary>
        /// Single throws unless the type has exactly one method of that name, so the names looked
        /// up here must not be overloaded.
        /// </summary>
        private static MethodDefinition Method(ModuleDefinition module, string type, string name) =>
            module.GetType(type).Methods.Single(m => m.Name == name);

        /// <summary>The method's calls into file, XML, assembly loading and PathShim, in order.</summary>
        private static string Calls(MethodDefinition method) => string.Join(" ", method.Body.Instructions
            .Where(i => i.Operand is MethodReference m && new[] { "System.IO", "System.Xml", "System.Xml.Linq", "System.Reflection", "Rage" }.Contains(m.DeclaringType.Namespace))
            .Select(i => ((MethodReference)i.Operand).DeclaringType.Name + "." + ((MethodReference)i.Operand).Name));

        /// <summary>
        /// True when any branch still uses the one-byte offset form, which reaches only -128 to 127
        /// bytes from the next instruction.
        /// </summary>
        private static bool ShortBranches(MethodDefinition method) =>
            method.Body.Instructions.Any(i => i.OpCode.OperandType == OperandType.ShortInlineBrTarget);

        [Fact]
        public void Rewrite_FixesPathsSwapsAssemblyLoadingAndWidensBranches()
        {
            ModuleDefinition module = Read();
            // Checked before rewriting, so the false result after it shows that the rewrite itself
            // widened FarBranch's branches.
            Assert.True(ShortBranches(Method(module, "TestPlugin.Commands", "FarBranch")));
            Assert.Equal(17, InProcess.Call(typeof(Patcher), "Rewrite", module));

            // Each call that takes a path gets a PathShim.Fix on its argument just before it, and
            // File.Copy gets two of them. Assembly.LoadFrom becomes PathShim.LoadFrom, while
            // ReadLine and the assembly comparison stay as they were.
            Assert.Equal("PathShim.Fix File.ReadAllText PathShim.Fix File.WriteAllText PathShim.Fix PathShim.Fix File.Copy PathShim.Fix StreamReader..ctor " +
                         "TextReader.ReadLine PathShim.LoadFrom PathShim.Fix File.Exists Assembly.op_Equality",
                         Calls(Method(module, "TestPlugin.Commands", "Paths")));
            // Only XmlDocument.Load gets a Fix; LoadXml, CreateXmlDeclaration, XDocument.Parse,
            // the XmlTextReader built from text and the StreamReader over a stream keep their
            // arguments, since none of them is a file name.
            Assert.Equal("XmlDocument..ctor PathShim.Fix XmlDocument.Load XmlDocument..ctor XmlDocument.LoadXml XmlDocument..ctor XmlDocument.CreateXmlDeclaration XDocument.Parse XmlTextReader..ctor " +
                         "XmlReader.Read StreamReader..ctor TextReader.ReadToEnd", Calls(Method(module, "TestPlugin.Commands", "Xml")));
            Assert.False(ShortBranches(Method(module, "TestPlugin.Commands", "FarBranch")));
            // Frame makes no path calls, so its short branches are left as they were.
            Assert.True(ShortBranches(Method(module, "TestPlugin.Commands", "Frame")));
            MethodBody json = Method(module, "Newtonsoft.Json.Serialization.JsonTypeReflector", "get_DynamicCodeGeneration").Body;
            // The Json.NET switch's getter is cut down to pushing false and returning, and its
            // try/catch goes with it.
            Assert.Equal("ldc.i4.0 ret", string.Join(" ", json.Instructions.Select(i => i.OpCode.Name)));
            Assert.Empty(json.ExceptionHandlers);
        }

        [Fact]
        public void PatchedCopy_IsReusedWhileFreshAndRewrittenOrRemovedOtherwise()
        {
            // A unique folder per run, so copies left by other runs can't change what PatchedCopy
            // sees.
            string dir = Path.Combine(Path.GetTempPath(), "rph-patch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string plugin = Path.Combine(dir, "TestPlugin.dll"), library = Path.Combine(dir, "TestLib.dll"), broken = Path.Combine(dir, "Broken.dll");
            File.Copy(s_plugin, plugin);
            File.Copy(Path.Combine(GameFolder.Output, "plugins", "TestLib.dll"), library);
            File.WriteAllText(library + ".rph", "stale");
            File.WriteAllText(broken, "not an assembly");
            File.WriteAllText(broken + ".rph", "partly written");
            // The stale copies get a write time far older than their sources, so they count as out
            // of date.
            foreach (string stale in new[] { library + ".rph", broken + ".rph" }) File.SetLastWriteTimeUtc(stale, new DateTime(2000, 1, 1));
            Func<string, object> copy = file => InProcess.Call(typeof(Patcher), "PatchedCopy", file);

            // The first call writes TestPlugin.dll.rph beside the plugin and returns that path.
            Assert.Equal(plugin + ".rph", copy(plugin));
            DateTime later = DateTime.UtcNow.AddDays(1);
            File.SetLastWriteTimeUtc(plugin + ".rph", later);
            // A copy that is newer than its plugin is reused as it is, so the write time set just
            // above survives the call.
            Assert.Equal(plugin + ".rph", copy(plugin));
            Assert.Equal(later, File.GetLastWriteTimeUtc(plugin + ".rph"));
            File.SetLastWriteTimeUtc(plugin, later.AddDays(1));
            // Once the plugin is newer than its copy, the copy is written again, which moves its
            // write time back before the future time set earlier.
            Assert.Equal(plugin + ".rph", copy(plugin));
            Assert.True(File.GetLastWriteTimeUtc(plugin + ".rph") < later);

            // TestLib.dll gets no copy, and the stale one beside it is deleted.
            Assert.Null(copy(library));
            Assert.False(File.Exists(library + ".rph"));
            // Empties the log first, so the check below sees only this call's lines.
            InProcess.TakeLog();
            Assert.Null(copy(broken));
            Assert.False(File.Exists(broken + ".rph"));
            Assert.Contains("Broken.dll: loaded unchanged (its file paths stay Windows-style)", InProcess.TakeLog());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PathShim_MatchesCaseSlashesAndTheLeadingSlash()
        {
            string root = Path.Combine(Path.GetTempPath(), "rph-paths-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data", "Sub"));
            string settings = Path.Combine(root, "Data", "Sub", "Settings.ini");
            File.WriteAllText(settings, "");
            string current = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(root);
            try
            {
                // Every part is matched without regard to case and backslashes become slashes,
                // giving the path as it is on disk.
                Assert.Equal(settings, PathShim.Fix(root + @"\data\SUB\settings.INI"));
                // A relative path comes back as the full path under the working folder.
                Assert.Equal(settings, PathShim.Fix(@"DATA\sub\SETTINGS.ini"));
                // The file doesn't exist, so only its folders are matched on disk and its own name
                // is kept as written.
                Assert.Equal(Path.Combine(root, "Data", "new.txt"), PathShim.Fix(@"data\new.txt"));
                // A relative path to a folder stays relative, with its slashes turned.
                Assert.Equal("Data/Sub", PathShim.Fix(@"Data\Sub"));
                // Written with a leading slash dropped: found from the file system's root when the working folder lacks it.
                string rooted = settings.TrimStart('/');
                // For example, a/b/Settings.ini given for a file at /a/b/Settings.ini comes back
                // with its slash restored.
                Assert.Equal("/" + rooted, PathShim.Fix(rooted));
                // Text that names nothing on disk and holds characters such as angle brackets
                // comes back untouched, backslash included.
                Assert.Equal(@"<xml>\data", PathShim.Fix(@"<xml>\data"));
                Assert.Null(PathShim.Fix(null));
            }
            finally
            {
                // This runs in finally, so the working folder is restored even when an assertion
                // fails.
                Directory.SetCurrentDirectory(current);
                Directory.Delete(root, true);
            }
        }
    }
}
