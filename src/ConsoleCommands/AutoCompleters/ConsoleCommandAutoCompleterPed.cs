/*
 * Autocompleter that supplies candidates through GetHandleables. Its constructor, whose base chain
 * already throws, and that override both throw NotImplementedException;
 * ConsoleCommandAutoCompleterPedAliveOnly derives from it.
 */
using System;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandAutoCompleterPed : ConsoleCommandAutoCompleterHandleable
    {
        public ConsoleCommandAutoCompleterPed(Type type) : base(null)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterPed constructor isn't available yet");
        }
        protected override IHandleable[] GetHandleables()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterPed.GetHandleables isn't available yet");
        }
    }
}
