/*
 * Sealed autocompleter that derives directly from ConsoleCommandParameterAutoCompleter, so it has
 * no GetHandleables or GetModels hook. Its sealed UpdateOptions override and its constructor both
 * throw NotImplementedException, after base(null) has set Type to null.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandAutoCompleterWeapon : ConsoleCommandParameterAutoCompleter
    {
        public ConsoleCommandAutoCompleterWeapon(Type type) : base(null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterWeapon constructor isn't available yet");
        }
        public sealed override void UpdateOptions()
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterWeapon.UpdateOptions isn't available yet");
        }
    }
}
