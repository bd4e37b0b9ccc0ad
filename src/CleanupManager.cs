using System;

namespace Rage
{
    /// <summary>
    /// Keeps track of a given set of <see cref="IDeletable"/> instances.
    /// </summary>
    public sealed class CleanupManager: IDisposable
    {
        /// <summary>
        /// Create a new instance of the <see cref="CleanupManager"/> class.
        /// </summary>
        public CleanupManager()
        {
            // Construction always throws, so no deletables can be tracked.
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CleanupManager constructor isn't available yet");
        }

        /// <summary>
        /// Adds an <see cref="IDeletable"/> to track.
        /// </summary>
        /// <param name="deletable"></param>
        public void Add(IDeletable deletable)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CleanupManager.Add isn't available yet");
        }

        /// <summary>
        /// Removes an <see cref="IDeletable"/> from the set of tracked objects.
        /// </summary>
        /// <param name="deletable"></param>
        public void Remove(IDeletable deletable)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CleanupManager.Remove isn't available yet");
        }

        protected void Dispose(bool disposing)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CleanupManager.Dispose isn't available yet");
        }

        /// <summary>
        /// Dispose of everything.
        /// </summary>
        public void Dispose()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CleanupManager.Dispose isn't available yet");
        }
    }
}
