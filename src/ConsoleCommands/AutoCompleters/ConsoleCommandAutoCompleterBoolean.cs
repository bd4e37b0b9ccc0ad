/*
 * An autocompleter subclass whose constructor and UpdateOptions override both throw
 * NotImplementedException. The constructor passes null to the base constructor, which runs before
 * that throw, so no instance is ever returned.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandAutoCompleterBoolean : ConsoleCommandParameterAutoCompleter
    {
        #region Constructors

        public ConsoleCommandAutoCompleterBoolean(Type type) : base(null) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterBoolean constructor isn't available yet");

        #endregion

        #region Methods

        public override sealed void UpdateOptions() => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterBoolean.UpdateOptions isn't available yet");

        #endregion
    }
}
