/*
 * Abstract base whose Parse turns one argument string into an object. Its constructor throws, so
 * the constructor of every derived parser throws too.
 */
using System;
namespace Rage.ConsoleCommands.ArgumentParsers
{
    public abstract class ConsoleCommandArgumentParser
    {
        public ConsoleCommandArgumentParser()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParser constructor isn't available yet");
        }
        public abstract object Parse(string argument);
    }
}
