/*
 * Sealed parser whose constructor and sealed Parse override each throw NotImplementedException.
 * The inherited base constructor throws first, so no instance ever exists on which Parse could be
 * called.
 */
using System;

namespace Rage.ConsoleCommands.ArgumentParsers
{
    public sealed class ConsoleCommandArgumentParserVehicle : ConsoleCommandArgumentParser
    {
        public ConsoleCommandArgumentParserVehicle()
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserVehicle constructor isn't available yet");
        }

        public sealed override object Parse(string argument)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserVehicle.Parse isn't available yet");
        }
    }
}
