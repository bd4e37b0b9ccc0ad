/*
 * Sealed subclass of the model autocompleter that overrides GetModels. Its constructor calls the
 * base constructor, which throws first, and the override also throws, so no instance or model list
 * is ever produced.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public sealed class ConsoleCommandAutoCompleterModelVehicleAndPed : ConsoleCommandAutoCompleterModel
    {
        public ConsoleCommandAutoCompleterModelVehicleAndPed(Type type) : base(null)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterModelVehicleAndPed constructor isn't available yet");
        }
        protected sealed override Model[] GetModels()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterModelVehicleAndPed.GetModels isn't available yet");
        }
    }
}
