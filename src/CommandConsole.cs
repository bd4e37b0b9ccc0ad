/*
 * Runs text commands against static methods marked with ConsoleCommandAttribute in loaded plugin
 * assemblies. Run splits a line on spaces, treats a leading wait as a fiber sleep, finds the
 * command by name, converts the remaining words to parameter types through Parse, and invokes it.
 * RunScript feeds semicolon-separated lines to Run in order on a new GameFiber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Rage.Attributes;
using Rage.Native;

namespace Rage
{
    internal static class CommandConsole
    {
        /// <summary>
        /// Scans again on every call, over a snapshot copy of the plugin list. A method named
        /// Command_Spawn with no attribute name is yielded as Spawn, because Substring(8) drops the
        /// eight-character prefix.
        /// </summary>
        private static IEnumerable<(string Name, MethodInfo Method)> All()
        {
            foreach (var plugin in Host.s_plugins.ToArray())
            {
                Type[] types;
                // When some types fail to load, the ones that did load are still scanned.
                try { types = plugin.Assembly.GetTypes(); }
                catch (ReflectionTypeLoadException exception)
                { types = exception.Types.Where(t => t != null).ToArray(); }

                foreach (Type type in types)
                    foreach (MethodInfo m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        ConsoleCommandAttribute attr;
                        try { attr = m.GetCustomAttribute<ConsoleCommandAttribute>(); } catch { continue; }
                        if (attr == null) continue;
                        string name = !string.IsNullOrEmpty(attr.Name) ? attr.Name
                            : (m.Name.StartsWith("Command_") ? m.Name.Substring(8) : m.Name);
                        yield return (name, m);
                    }
            }
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(string)) return text;
            // Only "1" or "true" in any letter case gives true; any other text, such as "yes",
            // gives false.
            if (type == typeof(bool)) return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            if (type.IsEnum) return Enum.Parse(type, text, true);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        internal static void Run(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;

            if (string.Equals(parts[0], "wait", StringComparison.OrdinalIgnoreCase))
            { GameFiber.Sleep(parts.Length > 1 ? int.Parse(parts[1]) : 1000); return; }

            // Matching ignores case, and with duplicate names the first match in plugin and type
            // order wins; no match leaves a default tuple whose Method is null.
            var cmd = All().FirstOrDefault(c => string.Equals(c.Name, parts[0], StringComparison.OrdinalIgnoreCase));
            if (cmd.Method == null) { Host.Log("Console: no command named " + parts[0] + "."); return; }

            ParameterInfo[] ps = cmd.Method.GetParameters();
            object[] args = new object[ps.Length];
            // Words fill parameters left to right. For example, "give 5" against (int a, int b =
            // 3) gives a = 5 and b = 3. A missing parameter with no default gets zero or null, and
            // extra words are ignored.
            for (int i = 0; i < ps.Length; i++)
                args[i] = i + 1 < parts.Length ? Parse(parts[i + 1], ps[i].ParameterType)
                                               : ps[i].HasDefaultValue ? ps[i].DefaultValue
                                               : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;

            Host.Log("Console: " + line);
            // Only exceptions thrown inside the command are caught here; conversion errors from
            // Parse occur earlier and leave Run.
            try { cmd.Method.Invoke(null, args); }
            catch (TargetInvocationException exception)
            { Host.Log($"Console: {parts[0]} failed: {exception.InnerException}"); }
        }

        // Runs scripts on a GameFiber; lines can safely pause mid-way.
        internal static void RunScript(string script)
        {
            if (string.IsNullOrWhiteSpace(script)) return;
            GameFiber.StartNew(() =>
            {
                // For example, "a; wait 500; b" runs a, sleeps this fiber 500 ms, then runs b.
                foreach (string line in script.Split(';'))
                    Run(line.Trim());
            }, "console script");
        }
    }
}
