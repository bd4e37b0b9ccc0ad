/*
 * File-name autocompleter subclass that adds a virtual CheckCondition, which
 * ConsoleCommandLoadedPluginFileNameParameterAutoCompleter overrides. Its constructor forwards
 * null for type, path and predicate, the base file-name constructor throws before this body runs,
 * and CheckCondition throws too.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandPluginFileNameParameterAutoCompleter : ConsoleCommandFileNameParameterAutoCompleter
    {
        public ConsoleCommandPluginFileNameParameterAutoCompleter(Type type) : base(null, null, null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandPluginFileNameParameterAutoCompleter constructor isn't available yet");
        }
        protected virtual bool CheckCondition(string filePath)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandPluginFileNameParameterAutoCompleter.CheckCondition isn't available yet");
        }
    }
}
