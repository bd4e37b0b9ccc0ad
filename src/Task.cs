using System;

using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Represents a script task being executed by a <see cref="Ped"/>.
    /// </summary>
    public class Task
    {
        readonly Ped m_ped;
        readonly string m_name;
        readonly uint m_hash;

        internal Task(Ped ped, string nativeName)
        {
            this.m_ped = ped;
            this.m_name = nativeName;
            // The status query keys the task by the hash of "SCRIPT_" plus the native name, e.g.
            // "SCRIPT_GO_TO_COORD_ANY_MEANS".
            this.m_hash = Game.Joaat("SCRIPT_" + nativeName);
        }

        /// <summary>
        /// Creates a <see cref="Task"/> instance from the specified raw script task data.
        /// </summary>
        /// <param name="ped"><see cref="Ped"/></param>
        /// <param name="nativeName">Name</param>
        public static Task GetTask(Ped ped, string nativeName)
        {
            return new Task(ped, nativeName);
        }

        /// <summary>
        /// Gets the name of this task, e.g. 'GO_TO_COORD_ANY_MEANS'.
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Gets the ped associated with this task.
        /// </summary>
        public Ped Ped
        {
            get { return m_ped; }
        }

        /// <summary>
        /// Gets the current status of this task.
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                // A missing or invalid ped reports None instead of querying the game with a stale
                // handle.
                if (m_ped == null || !m_ped.IsValid())
                    return TaskStatus.None;

                // Game codes 0 to 3 map to Preparing, InProgress, Interrupted and NoTask; any
                // other code is reported as None.
                switch (N.I("GET_SCRIPT_TASK_STATUS", m_ped.Handle.Value, m_hash))
                {
                    case 3:
                        return TaskStatus.NoTask;
                    case 2:
                        return TaskStatus.Interrupted;
                    case 1:
                        return TaskStatus.InProgress;
                    case 0:
                        return TaskStatus.Preparing;
                    default:
                        return TaskStatus.None;
                }
            }
        }

        /// <summary>
        /// Whether this task is active and running.
        /// </summary>
        public bool IsActive
        {
            get
            {
                var st = Status;
                // Interrupted, NoTask and None all count as not active, so a wait for completion
                // also ends when the ped becomes invalid.
                return st == TaskStatus.Preparing || st == TaskStatus.InProgress;
            }
        }

        /// <summary>
        /// Halts the current thread until this task completes or the timeout is reached. A negative timeout represents infinity.
        /// </summary>
        public void WaitForCompletion(int timeout)
        {
            // A negative timeout is turned into Int32.MaxValue so the wait is effectively
            // unbounded.
            N.Wait(() => !IsActive, timeout < 0 ? Int32.MaxValue : timeout);
        }

        /// <summary>
        /// Halts the current thread until this task completes.
        /// </summary>
        public void WaitForCompletion()
        {
            WaitForCompletion(-1);
        }

        /// <summary>
        /// Halts the current thread until the specified status is reached or the timeout is reached. A negative timeout represents infinity.
        /// </summary>
        public virtual bool WaitForStatus(TaskStatus status, int timeout)
        {
            // Returns the wait's result; a status that is never reached only ends at the timeout.
            return N.Wait(() => Status == status, timeout < 0 ? Int32.MaxValue : timeout);
        }

        /// <summary>
        /// Halts the current thread until the specified status is reached.
        /// </summary>
        public void WaitForStatus(TaskStatus status)
        {
            WaitForStatus(status, -1);
        }

        protected bool IsValid()
        {
            return m_ped != null && m_ped.IsValid();
        }
    }
}
