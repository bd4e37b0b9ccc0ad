using System;

namespace Rage
{
    /// <summary>
    /// Base class for spatial event arguments.
    /// </summary>
    public abstract class SpatialEventArgs : EventArgs
    {
    }
}
