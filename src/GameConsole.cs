using Rage.Native;

namespace Rage
{
    /// <summary>Compatibility surface of RAGEPluginHook's Rage.GameConsole: the console is never open,
    /// but printing text works.</summary>
    public sealed class GameConsole : HookMarshalByRefObject
    {
        /// <summary>
        /// Made only by Game.Console, which keeps one shared instance.
        /// </summary>
        internal GameConsole() { }

        public bool IsOpen => false;

        /// <summary>
        /// Null prints an empty line instead of failing.
        /// </summary>
        public void Print(string text) => Host.Log(text ?? "");

        public void Print() => Host.Log("");
    }
}
