/*
 * Declares an abstract pool enumerator over handleable types that overrides the PoolEnumerator
 * hooks for setup, change detection, lookup by index and capacity. Every member, the constructor
 * included, throws NotImplementedException, so any derived constructor chaining to it fails.
 */
using System;

namespace Rage
{
    public abstract class AdvancedPoolEnumerator<HT> : PoolEnumerator<HT> where HT : IHandleable
    {
        /// <summary>
        /// The pool argument is never stored, because the constructor throws before any state is
        /// set.
        /// </summary>
        public AdvancedPoolEnumerator(ulong pool)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AdvancedPoolEnumerator constructor isn't available yet");
        }

        protected override void Initialize()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AdvancedPoolEnumerator.Initialize isn't available yet");
        }

        protected override bool HasBeenModified()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AdvancedPoolEnumerator.HasBeenModified isn't available yet");
        }

        /// <summary>
        /// Throws for every index, in or out of range, so no handle is produced.
        /// </summary>
        protected override ulong TryGetItemAtIndex(int index)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AdvancedPoolEnumerator.TryGetItemAtIndex isn't available yet");
        }

        protected override int GetPoolCapacity()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AdvancedPoolEnumerator.GetPoolCapacity isn't available yet");
        }
    }
}
