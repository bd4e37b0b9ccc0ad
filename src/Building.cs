using System;

namespace Rage
{
    /// <summary>
    /// Represents a building within the game world.
    /// </summary>
    public sealed class Building : Entity
    {
        /// <summary>
        /// Creates an instance from an existing handle.
        /// </summary>
        /// <param name="handle">The <see cref="PoolHandle"/> to use.</param>
        protected internal Building(PoolHandle handle)
        {
            // Construction always throws, so buildings cannot be wrapped from handles.
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Building constructor isn't available yet");
        }
    }
}
