/*
 * Sealed parser whose sealed Parse override throws NotImplementedException. Its constructor cannot
 * complete either, because the base parser constructor throws before this body runs.
 */
using System;

namespace Rage.ConsoleCommands.ArgumentParsers
{
    public sealed class ConsoleCommandArgumentParserPed : ConsoleCommandArgumentParser
    {
        public ConsoleCommandArgumentParserPed()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserPed constructor isn't available yet");
        }

        public sealed override object Parse(string argument)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserPed.Parse isn't available yet");
        }
    }
}
