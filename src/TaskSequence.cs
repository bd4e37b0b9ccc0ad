/*
 * Builds a list of commands to run on one ped. The constructor opens a sequence by passing a
 * pointer to a local and stores the value the local holds afterwards. Execute closes the sequence
 * at most once and then assigns it to the ped. Dispose clears the sequence.
 */
using System;
using Rage.Native;

namespace Rage
{
    public sealed class TaskSequence : IDisposable
    {
        private readonly Ped m_ped;
        private int m_sequence;
        private bool m_closed;
        private readonly TaskInvoker m_tasks;

        public unsafe TaskSequence(Ped ped)
        { m_ped = ped; int seq = 0; N.Do("OPEN_SEQUENCE_TASK", new NativeArgument(&seq)); m_sequence = seq; m_tasks = new TaskInvoker(0u); }
        ~TaskSequence() { }
        public TaskInvoker Tasks { get { return m_tasks; } }
        public Ped Ped { get { return m_ped; } }
        public void Execute(bool repeat)
        {
            // Because of m_closed, later Execute calls skip the close but still reapply the repeat
            // setting and hand the sequence to the ped again.
            if (!m_closed) { N.Do("CLOSE_SEQUENCE_TASK", m_sequence); m_closed = true; }
            N.Do("SET_SEQUENCE_TO_REPEAT", m_sequence, repeat);
            N.Do("TASK_PERFORM_SEQUENCE", N.H(m_ped), m_sequence);
        }

        public void Execute() { Execute(false); }
        private unsafe void Dispose(bool disposing)
        { if (m_sequence != 0) { int seq = m_sequence; N.Do("CLEAR_SEQUENCE_TASK", new NativeArgument(&seq)); m_sequence = 0; } }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
    }
}
