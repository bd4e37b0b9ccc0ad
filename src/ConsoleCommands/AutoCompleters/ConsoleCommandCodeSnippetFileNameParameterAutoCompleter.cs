/*
 * File-name autocompleter subclass that adds a virtual CheckCondition(string filePath). The
 * constructor passes null for type, path and predicate to the base, whose own constructor throws,
 * so neither construction nor CheckCondition produces a result.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandCodeSnippetFileNameParameterAutoCompleter : ConsoleCommandFileNameParameterAutoCompleter
    {
        public ConsoleCommandCodeSnippetFileNameParameterAutoCompleter(Type type) : base(null, null, null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandCodeSnippetFileNameParameterAutoCompleter constructor isn't available yet");
        }
        protected virtual bool CheckCondition(string filePath)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandCodeSnippetFileNameParameterAutoCompleter.CheckCondition isn't available yet");
        }
    }
}
