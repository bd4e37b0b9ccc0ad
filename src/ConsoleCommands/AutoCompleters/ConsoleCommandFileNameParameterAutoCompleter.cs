/*
 * Autocompleter taking a Type, a path and a Predicate<string> for file names. It forwards only
 * null to the base Type and then throws, and UpdateOptions throws too, so the path and predicate
 * are never kept.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandFileNameParameterAutoCompleter : ConsoleCommandParameterAutoCompleter
    {
        public ConsoleCommandFileNameParameterAutoCompleter(Type type, string path, Predicate<string> predicate) : base(null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandFileNameParameterAutoCompleter constructor isn't available yet");
        }
        public override void UpdateOptions()
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandFileNameParameterAutoCompleter.UpdateOptions isn't available yet");
        }
    }
}
