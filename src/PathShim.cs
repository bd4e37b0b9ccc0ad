using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GTA.Native;
using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Maps plugins' paths onto the file system: backslashes become slashes, paths written with a leading
    /// slash under the working directory are found, and each part is matched case-insensitively.
    /// </summary>
    public static class PathShim
    {
        internal static string Root;
        private static readonly char[] s_notInPaths = { '<', '>', '\n', '\r', '\0' };

        public static string Fix(string path)
        {
            // Strings holding characters that can't be in a path are returned unchanged.
            if (string.IsNullOrEmpty(path) || path.IndexOfAny(s_notInPaths) >= 0) return path;
            return Resolve(path);
        }

        /// <summary>
        /// Replaces Assembly.LoadFrom in plugins: loads the assembly at the fixed path.
        /// </summary>
        public static Assembly LoadFrom(string assemblyFile) => Assembly.LoadFrom(Fix(assemblyFile));

        /// <summary>
        /// Replaces Assembly.LoadFile in plugins: loads the assembly at the fixed path.
        /// </summary>
        public static Assembly LoadFile(string path) => Assembly.LoadFile(Fix(path));

        /// <summary>
        /// Case-insensitive lookup, plus leading-slash paths for entries missing from the working directory.
        /// Paths that already exist are returned as they are.
        /// </summary>
        internal static string Resolve(string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            path = path.Replace('\\', '/');
            if (File.Exists(path) || Directory.Exists(path)) return path;
            string current = Directory.GetCurrentDirectory().TrimEnd('/') + "/";
            // A rooted path only yields a relative part when it starts with the working directory;
            // other rooted paths skip the leading-slash check.
            string relative = !Path.IsPathRooted(path) ? path : path.StartsWith(current, StringComparison.Ordinal) ? path.Substring(current.Length) : null;
            if (relative != null)
            {
                int slash = relative.IndexOf('/');
                string first = slash > 0 ? relative.Substring(0, slash) : relative;
                // The leading-slash form is chosen only when the first part is missing under the
                // working directory and the whole path exists from the root; for example
                // "data/x.txt" becomes "/data/x.txt" when only the latter exists.
                if (first.Length > 0 && !Directory.Exists(current + first) && !File.Exists(current + first) &&
                    Directory.Exists("/" + first) && (File.Exists("/" + relative) || Directory.Exists("/" + relative)))
                    return "/" + relative;
            }
            // Match each part of the path case-insensitively.
            string full = Path.GetFullPath(path);
            string root = Path.GetPathRoot(full) ?? "/", cur = root;
            foreach (string part in full.Substring(root.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string candidate = Path.Combine(cur, part);
                // A part with no case-insensitive match is kept as written, so the returned path
                // may not exist.
                if (!File.Exists(candidate) && !Directory.Exists(candidate) && Directory.Exists(cur))
                {
                    string match = Directory.EnumerateFileSystemEntries(cur)
                        .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                    if (match != null) candidate = match;
                }
                cur = candidate;
            }
            return cur;
        }
    }
}
