namespace Rage
{
    /// <summary>
    /// The game's handle of a pooled object (entity, blip, camera, group...); default is handle 0.
    /// </summary>
    public struct PoolHandle
    {
        public uint Value { get; }

        public PoolHandle(uint handle)
        {
            Value = handle;
        }

        public static implicit operator PoolHandle(uint handle) => new PoolHandle(handle);
        public static explicit operator uint(PoolHandle handle) => handle.Value;
    }
}
