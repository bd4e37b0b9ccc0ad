using System;

    /// <summary>
    /// Runs an action when this object is finalized; holding it in a static field ties the action
    /// to the unloading of its owner.
    /// </summary>
    public sealed class StaticFinalizer
    {
        private readonly Action m_action;

        public StaticFinalizer(Action finalizer)
        {
            m_action = finalizer;
        }

        /// <summary>
        /// Finalizers run on the finalizer thread, so the action must not assume the game or script
        /// thread.
        /// </summary>
        ~StaticFinalizer()
        {
            // Exceptions are swallowed because an exception escaping a finalizer terminates the
            // process.
            try
            {
                m_action?.Invoke();
            }
            catch { }
        }
    }
