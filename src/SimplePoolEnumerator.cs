namespace Rage
{
    /// <summary>
    /// Enumerator for buffer-based entity pools (objects, peds, vehicles)
    /// </summary>
    public abstract class SimplePoolEnumerator<HT> : PoolEnumerator<HT>
        where HT : IHandleable
    {
        protected SimplePoolEnumerator(ulong pool)
        {
        }
    }
}
