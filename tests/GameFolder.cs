// Lays out a game folder of the test's own (a copy of game/ with the test plugins) and runs the start program on it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Mono.Cecil;

namespace RagePluginHook.Tests
{
    internal sealed class GameFolder : IDisposable
    {
        internal static readonly string Output = Path.GetDirectoryName(typeof(GameFolder).Assembly.Location);
        private static readonly string Source = typeof(GameFolder).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "Game").Value;
        internal const string Launcher = "MZ the Windows launcher";

        internal readonly string Dir = Path.Combine(Path.GetTempPath(), "rph-tests-" + Guid.NewGuid().ToString("N"));
        internal string Log => File.ReadAllText(Path.Combine(Dir, "RagePluginHook.log"));
        internal string Out { get; private set; } = "";

        internal GameFolder()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "scripts"));
            Directory.CreateDirectory(Path.Combine(Dir, "Plugins", "TestPlugin"));
            foreach (string file in new[] { "GTA5.exe", "ScriptHookVDotNet3.dll", "libScriptHookV.so", "scripts/RagePluginHook.dll", "scripts/RagePluginHook.dll.config" })
                File.Copy(Path.Combine(Source, file), Path.Combine(Dir, file));
            foreach (string plugin in new[] { "TestPlugin.dll", "TestLib.dll" })
                File.Copy(Path.Combine(Output, "plugins", plugin), Path.Combine(Dir, "Plugins", plugin));
            File.WriteAllText(Path.Combine(Dir, "Plugins/TestPlugin/settings.ini"), "value=7\n");
            File.WriteAllBytes(Path.Combine(Dir, "Plugins/TestPlugin/icon.png"), Png(3, 2));
            File.WriteAllText(Path.Combine(Dir, "RAGEPluginHook.exe"), Launcher);
            Library(Path.Combine(Dir, "Plugins/PluginsLib.dll"), "PluginsLib", new Version(1, 0, 0, 1), false);
            Library(Path.Combine(Dir, "Plugins/NativeLib.dll"), "NativeLib", new Version(1, 0, 0, 3), true);
        }

        /// <summary>An empty assembly; a native one (not IL-only) stands for a C++/CLI assembly.</summary>
        internal static void Library(string path, string name, Version version, bool native)
        {
            using (var assembly = AssemblyDefinition.CreateAssembly(new AssemblyNameDefinition(name, version), name, ModuleKind.Dll))
                assembly.Write(path);
            if (!native) return;
            // Cecil writes no mixed-mode files: the CLI header's IL-only flag is cleared in the file.
            byte[] pe = File.ReadAllBytes(path);
            int header = BitConverter.ToInt32(pe, 0x3C), sections = BitConverter.ToUInt16(pe, header + 6);
            int table = header + 24 + BitConverter.ToUInt16(pe, header + 20);
            int cli = BitConverter.ToInt32(pe, header + (BitConverter.ToUInt16(pe, header + 24) == 0x10B ? 232 : 248));
            for (int s = table; s < table + sections * 40; s += 40)
            {
                int address = BitConverter.ToInt32(pe, s + 12), raw = BitConverter.ToInt32(pe, s + 20);
                if (cli >= address && cli < address + BitConverter.ToInt32(pe, s + 8)) pe[raw + cli - address + 16] &= 0xFE;
            }
            File.WriteAllBytes(path, pe);
        }

        /// <summary>A PNG header with the given size: all that the texture reader looks at.</summary>
        internal static byte[] Png(int width, int height)
        {
            var png = new byte[33];
            new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52 }.CopyTo(png, 0);
            BitConverter.GetBytes(width).Reverse().ToArray().CopyTo(png, 16);
            BitConverter.GetBytes(height).Reverse().ToArray().CopyTo(png, 20);
            return png;
        }

        /// <summary>
        /// Runs GTA5.exe for at most <paramref name="frames"/> frames with the console script; each line it prints is
        /// offered to <paramref name="reply"/>, whose answer goes to its standard input (the keyboard). Once a line
        /// holds <paramref name="last"/>, the game is stopped as Ctrl+C stops it.
        /// </summary>
        internal void Run(string commands, int frames, string last, Func<string, string> reply)
        {
            var info = new ProcessStartInfo("mono", "GTA5.exe " + frames)
            {
                WorkingDirectory = Dir, UseShellExecute = false,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            info.EnvironmentVariables["PG_RPH_COMMANDS"] = commands;
            var output = new StringBuilder();
            using (var game = Process.Start(info))
            {
                game.OutputDataReceived += (sender, e) =>
                {
                    if (e.Data == null) return;
                    lock (output) output.AppendLine(e.Data);
                    string keys = reply(e.Data);
                    if (keys != null) { game.StandardInput.Write(keys); game.StandardInput.Flush(); }
                    if (e.Data.Contains(last)) Process.Start("kill", "-INT " + game.Id)?.WaitForExit();
                };
                game.ErrorDataReceived += (sender, e) => { if (e.Data != null) lock (output) output.AppendLine("stderr: " + e.Data); };
                game.BeginOutputReadLine();
                game.BeginErrorReadLine();
                if (!game.WaitForExit(frames * 1000 / 60 + 30000)) game.Kill();
                game.WaitForExit();
            }
            Out = output.ToString();
        }

        public void Dispose()
        {
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
