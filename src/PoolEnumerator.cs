namespace Rage
{
    /// <summary>
    /// Base of the pool enumerators. Reading the game's pools isn't available on the GTA V Port: every derived
    /// enumerator's constructor throws.
    /// </summary>
    public abstract class PoolEnumerator<T>
    {
        protected virtual void Initialize() { }
        protected virtual bool HasBeenModified() => false;
        protected virtual ulong TryGetItemAtIndex(int index) => 0UL;
        protected virtual int GetPoolCapacity() => 0;
        protected abstract bool IsItemValid(ulong address);
        protected abstract IHandleable GetHandleableByAddress(ulong address);
    }
}
