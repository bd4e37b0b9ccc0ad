/*
 * Sealed subclass of the plugin file-name autocompleter that overrides its CheckCondition. During
 * construction, the first throw comes from the body of
 * ConsoleCommandFileNameParameterAutoCompleter's constructor, after the root has stored a null
 * Type, and the override throws as well.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandLoadedPluginFileNameParameterAutoCompleter : ConsoleCommandPluginFileNameParameterAutoCompleter
    {
        public ConsoleCommandLoadedPluginFileNameParameterAutoCompleter(Type type) : base(null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandLoadedPluginFileNameParameterAutoCompleter constructor isn't available yet");
        }
        protected sealed override bool CheckCondition(string filePath)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandLoadedPluginFileNameParameterAutoCompleter.CheckCondition isn't available yet");
        }
    }
}
