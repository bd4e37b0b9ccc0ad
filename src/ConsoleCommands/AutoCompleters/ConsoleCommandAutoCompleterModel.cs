/*
 * Autocompleter whose UpdateOptions and virtual GetModels both throw NotImplementedException. The
 * constructor hands null to the base, which stores it in Type, and then throws, so the type
 * argument is discarded.
 */
using System;
namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandAutoCompleterModel : ConsoleCommandParameterAutoCompleter
    {
        public ConsoleCommandAutoCompleterModel(Type type) : base(null)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterModel constructor isn't available yet");
        }
        public override void UpdateOptions()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterModel.UpdateOptions isn't available yet");
        }
        /// <summary>
        /// Virtual, and overridden by ConsoleCommandAutoCompleterModelVehicleAndPed with its own
        /// Model array source.
        /// </summary>
        protected virtual Model[] GetModels()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterModel.GetModels isn't available yet");
        }
    }
}
