/*
 * Abstract root of the parameter autocompleters, owning a list of AutoCompleteOption values and a
 * Type and leaving UpdateOptions to subclasses. Its constructor returns normally, while the static
 * factory helpers and both GetApplicable methods throw NotImplementedException.
 */
using System;
using System.Collections.Generic;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public abstract class ConsoleCommandParameterAutoCompleter : HookMarshalByRefObject
    {
        /// <summary>
        /// Created once with the instance and readonly, so the reference never changes. Options
        /// hands out this same list, so callers that add or clear entries change the completer's
        /// own options.
        /// </summary>
        private readonly List<AutoCompleteOption> m_options = new List<AutoCompleteOption>();

        public ConsoleCommandParameterAutoCompleter(Type type)
        {
            Type = type;
        }
        public List<AutoCompleteOption> Options
        {
            get
            {
                return m_options;
            }
        }
        /// <summary>
        /// Has a public setter, so Type can change after construction; the derived autocompleters
        /// here pass null, so it starts out null for them.
        /// </summary>
        public Type Type { get; set; }
        public abstract void UpdateOptions();

        public static Type FindDefaultAutoCompleterTypeForParameterType(Type parameterType)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameterAutoCompleter.FindDefaultAutoCompleterTypeForParameterType isn't available yet");
        }
        public static ConsoleCommandParameterAutoCompleter CreateParameterAutoCompleterFromType(Type autoCompleterParameterType, Type parameterType)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameterAutoCompleter.CreateParameterAutoCompleterFromType isn't available yet");
        }
        public virtual AutoCompleteOption[] GetApplicableOptions(string argument)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameterAutoCompleter.GetApplicableOptions isn't available yet");
        }
        public virtual AutoCompleteOption GetApplicableOption(string argument)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameterAutoCompleter.GetApplicableOption isn't available yet");
        }
    }
}
