/*
 * Sealed autocompleter whose constructor stores a null Type through base(null) and then throws,
 * and whose sealed UpdateOptions override throws NotImplementedException, so it never fills the
 * inherited Options list.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandParameterAutoCompleterEnum : ConsoleCommandParameterAutoCompleter
    {
        public ConsoleCommandParameterAutoCompleterEnum(Type type) : base(null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameterAutoCompleterEnum constructor isn't available yet");
        }
        public sealed override void UpdateOptions()
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameterAutoCompleterEnum.UpdateOptions isn't available yet");
        }
    }
}
