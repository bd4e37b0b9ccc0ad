/*
 * Autocompleter that overrides GetHandleables, the source of candidates in the handleable base.
 * Construction goes through base(null): the root autocompleter stores a null Type, then the
 * handleable constructor throws, so the type argument is never used.
 */
using System;
using System.Windows.Forms;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public class ConsoleCommandAutoCompleterEntity : ConsoleCommandAutoCompleterHandleable
    {
        public ConsoleCommandAutoCompleterEntity(Type type) : base(null)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterEntity constructor isn't available yet");
        }
        protected override IHandleable[] GetHandleables()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterEntity.GetHandleables isn't available yet");
        }
    }
}
