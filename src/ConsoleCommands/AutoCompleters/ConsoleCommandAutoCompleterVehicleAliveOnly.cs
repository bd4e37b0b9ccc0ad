/*
 * Sealed subclass of the vehicle autocompleter that replaces only the per-handleable bool check,
 * CheckHandleable, and keeps the inherited GetHandleables. Construction fails in the handleable
 * base constructor, and the sealed override throws NotImplementedException as well.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandAutoCompleterVehicleAliveOnly : ConsoleCommandAutoCompleterVehicle
    {
        public ConsoleCommandAutoCompleterVehicleAliveOnly(Type type) : base(null)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterVehicleAliveOnly constructor isn't available yet");
        }
        protected sealed override bool CheckHandleable(IHandleable handleable)
        {
            throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterVehicleAliveOnly.CheckHandleable isn't available yet");
        }
    }
}
