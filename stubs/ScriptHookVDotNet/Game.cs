// Stand-in for ScriptHookVDotNet's GTA.Game and GTA.UI.Screen: the keyboard is the keys the script host holds
// down this frame; a subtitle goes to standard output.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GTA
{
    public static class Game
    {
        /// <summary>The keys held down this frame, set by the script host.</summary>
        public static readonly HashSet<Keys> KeysDown = new HashSet<Keys>();

        public static bool IsKeyPressed(Keys key) { lock (KeysDown) return KeysDown.Contains(key); }
    }
}

namespace GTA.UI
{
    public static class Screen
    {
        public static void ShowSubtitle(string message, int duration) => Console.WriteLine(message);
    }
}
