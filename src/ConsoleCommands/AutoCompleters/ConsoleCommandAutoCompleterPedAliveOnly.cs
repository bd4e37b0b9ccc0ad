/*
 * Sealed subclass of the ped autocompleter that overrides only CheckHandleable, the per-handleable
 * bool check, and leaves GetHandleables to its base. Construction throws in the base chain, and
 * the override throws as well.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandAutoCompleterPedAliveOnly : ConsoleCommandAutoCompleterPed
    {
        public ConsoleCommandAutoCompleterPedAliveOnly(Type type) : base(null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterPedAliveOnly constructor isn't available yet");
        }
        protected sealed override bool CheckHandleable(IHandleable handleable)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterPedAliveOnly.CheckHandleable isn't available yet");
        }
    }
}
