/*
 * Abstract autocompleter for handleable objects. GetHandleables is its one abstract hook, and
 * CheckHandleable and GetDecription (which takes the player ped and a distance) are virtual steps
 * that subclasses may replace. OrderOptions returns a float for each OptionHandleablePair, and
 * UpdateOptions implements the root's abstract refresh. Every body here, the constructor included,
 * throws NotImplementedException, so no subclass can be instantiated.
 */
using System;
using System.Windows.Forms;

namespace Rage.ConsoleCommands.AutoCompleters
{
    public abstract class ConsoleCommandAutoCompleterHandleable : ConsoleCommandParameterAutoCompleter
    {
        protected abstract IHandleable[] GetHandleables();
        /// <summary>
        /// Passes null rather than type to the root, so Type is already null when the throw
        /// happens.
        /// </summary>
        public ConsoleCommandAutoCompleterHandleable(Type type) : base(null)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterHandleable constructor isn't available yet");
        }
        public override void UpdateOptions()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterHandleable.UpdateOptions isn't available yet");
        }
        protected virtual bool CheckHandleable(IHandleable handleable)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterHandleable.CheckHandleable isn't available yet");
        }
        protected virtual string GetDecription(IHandleable handleable, Ped playerPed, float distanceToPlayer)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterHandleable.GetDecription isn't available yet");
        }
        protected float OrderOptions(OptionHandleablePair option)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandAutoCompleterHandleable.OrderOptions isn't available yet");
        }
    }
}
