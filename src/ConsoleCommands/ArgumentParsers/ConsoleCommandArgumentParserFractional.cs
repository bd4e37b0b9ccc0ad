/*
 * Sealed parser whose constructor and Parse both throw NotImplementedException. Because the base
 * constructor runs first and already throws, the body of this constructor is never reached.
 */
using System;

namespace Rage.ConsoleCommands.ArgumentParsers
{
    public sealed class ConsoleCommandArgumentParserFractional : ConsoleCommandArgumentParser
    {
        public ConsoleCommandArgumentParserFractional()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserFractional constructor isn't available yet");
        }

        public sealed override object Parse(string argument)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserFractional.Parse isn't available yet");
        }
    }
}
