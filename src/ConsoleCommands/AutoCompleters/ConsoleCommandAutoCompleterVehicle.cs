/*
 * Autocompleter that supplies candidates through GetHandleables. Both that override and the
 * constructor throw NotImplementedException, and the handleable base constructor throws even
 * earlier; ConsoleCommandAutoCompleterVehicleAliveOnly derives from it.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandAutoCompleterVehicle : ConsoleCommandAutoCompleterHandleable
    {
        public ConsoleCommandAutoCompleterVehicle(Type type) : base(null)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterVehicle constructor isn't available yet");
        }
        protected override IHandleable[] GetHandleables()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterVehicle.GetHandleables isn't available yet");
        }
    }
}
