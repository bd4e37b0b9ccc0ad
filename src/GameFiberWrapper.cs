using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// A cooperative fiber. Each one is resumed by the scheduler, runs until it sleeps, yields, hibernates or ends,
	/// then hands control back.
	///
	/// Each fiber is its own thread that is only ever released by its resume signal, so exactly one fiber runs at a time.
	/// </summary>
	public class GameFiber
	{
		/// <summary>
		/// Each fiber has its own thread, so this is set once inside Body and identifies the fiber
		/// on that thread.
		/// </summary>
		[ThreadStatic]
		static GameFiber t_current;

		readonly ThreadStart m_start;
		readonly string m_name;
		Thread m_thread;

		volatile bool m_alive;
		volatile bool m_started;
		volatile bool m_abort;

		volatile bool m_hibernating;
		long m_wakeAt;

		internal Host.Plugin m_plugin;
		internal bool m_entry;

		internal static GameFiber Current => t_current;
		public bool IsAlive => m_alive;
		public bool IsHibernating => m_hibernating;
		public bool IsSleeping => m_alive && Environment.TickCount64Ms() < m_wakeAt;
		public bool IsEntryFiber => m_entry;
		public string Name => m_name;
		/// <summary>Whether the current code is running on a fiber (i.e. Sleep/Yield/Hibernate are legal).</summary>
		public static bool CanSleepNow => t_current != null;

		/// <summary>
		/// Scheduler and fiber hand off through this pair: Resume releases m_resume and waits on
		/// m_yielded, and the fiber does the reverse.
		/// </summary>
		readonly SemaphoreSlim m_resume = new SemaphoreSlim(0);
		readonly SemaphoreSlim m_yielded = new SemaphoreSlim(0);
		internal static readonly List<GameFiber> s_all = new List<GameFiber>();

		public GameFiber(ThreadStart start, string name)
		{
			m_start = start ?? throw new ArgumentNullException(nameof(start));
			m_name = name ?? "GameFiber";
			// A fiber started from another fiber belongs to the same plugin; otherwise it belongs
			// to the plugin being loaded.
			m_plugin = t_current?.m_plugin ?? Host.LoadingPlugin;
		}

		public GameFiber(ThreadStart start) : this(start, null)
		{
		}

		public void Start()
		{
			if (m_started)
				return;
			m_alive = m_started = true;
			// 4 MB stack; background so a fiber still blocked on m_resume does not keep the
			// process alive.
			m_thread = new Thread(Body, 4 << 20) { IsBackground = true, Name = "RPH fiber " + m_name };
			m_thread.Start();
			// Registered only after the thread starts, but the thread blocks on m_resume until the
			// scheduler resumes it.
			lock (s_all)
				s_all.Add(this);
		}

		void Body()
		{
			// The thread does nothing until its first resume, so it never runs alongside the
			// scheduler.
			m_resume.Wait();
			t_current = this;
			try
			{
				// A fiber aborted before its first resume ends without running its code.
				if (!m_abort)
					m_start();
			}
			catch (AbortedException)
			{
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception ex)
			{
				Host.Log($"[{m_plugin?.Name ?? "?"}] fiber \"{m_name}\" crashed: {ex}");
			}
			finally
			{
				m_alive = false;
				lock (s_all)
					s_all.Remove(this);
				// Releasing here ends the Resume call that let the fiber run; without it the
				// scheduler would block forever.
				m_yielded.Release();
			}
		}

		/// <summary>Runs the fiber until it yields, sleeps, hibernates or ends.</summary>
		internal void Resume()
		{
			// Resuming a finished fiber would wait for a release that never comes.
			if (!m_alive)
				return;
			m_resume.Release();
			m_yielded.Wait();
		}

		/// <summary>Whether the scheduler should run this fiber now.</summary>
		internal bool Ready(long now) => m_alive && !m_hibernating && now >= m_wakeAt;

		internal void RequestAbort()
		{
			// Clearing hibernation and wake time makes the fiber ready at once, so its next resume
			// throws and unwinds it.
			m_abort = true;
			m_hibernating = false;
			m_wakeAt = 0;
		}

		internal sealed class AbortedException : Exception
		{
			internal AbortedException() : base("The game fiber was aborted.")
			{
			}
		}

		/// <summary>Hands control back to the scheduler from inside the fiber.</summary>
		void YieldThis()
		{
			m_yielded.Release();
			m_resume.Wait();
			// The abort is seen only on return from a yield, so a fiber that never yields cannot
			// be stopped this way.
			if (m_abort)
				throw new AbortedException();
		}

		static GameFiber Need()
		{
			var fiber = t_current ?? throw new InvalidOperationException("This can only be called from a game fiber.");
			return fiber;
		}

		/// <summary>Stops the fiber. On the fiber itself this unwinds immediately.</summary>
		public void Abort()
		{
			RequestAbort();
			// From another fiber this only flags the abort; the target unwinds at its next resume.
			if (ReferenceEquals(t_current, this))
				throw new AbortedException();
		}

		/// <summary>Gives control back until the next scheduler pass.</summary>
		public static void Yield() => Need().YieldThis();

		/// <summary>Gives control back for at least <paramref name="duration"/> milliseconds.</summary>
		public static void Sleep(int duration) => Need().SleepThis(duration);

		/// <summary>Same as Sleep(<paramref name="duration"/>).</summary>
		public static void Wait(int duration) => Need().WaitThis(duration);

		/// <summary>Suspends until someone calls Wake().</summary>
		public static void Hibernate() => Need().HibernateThis();

		public virtual void Wake() => m_hibernating = false;

		protected virtual void HibernateThis()
		{
			m_hibernating = true;
			YieldThis();
		}

		protected virtual void SleepThis(int duration)
		{
			// Negative durations count as 0, for example Sleep(-5) just yields until the next
			// pass.
			m_wakeAt = Environment.TickCount64Ms() + Math.Max(0, duration);
			YieldThis();
		}

		protected virtual void WaitThis(int duration) => SleepThis(duration);

		public static GameFiber StartNew(ThreadStart start, string name)
		{
			var fiber = new GameFiber(start, name);
			fiber.Start();
			return fiber;
		}

		public static GameFiber StartNew(ThreadStart start) => StartNew(start, null);

		/// <summary>Runs the code for <paramref name="duration"/> ms, yielding between iterations.</summary>
		public static void ExecuteFor(ThreadStart start, int duration)
		{
			// The body runs at least once per pass while time remains; with duration 0 or less it
			// never runs.
			var end = Environment.TickCount64Ms() + duration;
			while (Environment.TickCount64Ms() < end)
			{
				start();
				Yield();
			}
		}

		public static void ExecuteWhile(ThreadStart start, Func<bool> condition)
		{
			while (condition())
			{
				start();
				Yield();
			}
		}

		public static GameFiber ExecuteNewFor(ThreadStart start, string name, int duration) => StartNew(() => ExecuteFor(start, duration), name);
		public static GameFiber ExecuteNewFor(ThreadStart start, int duration) => ExecuteNewFor(start, null, duration);
		public static GameFiber ExecuteNewWhile(ThreadStart start, string name, Func<bool> condition) => StartNew(() => ExecuteWhile(start, condition), name);
		public static GameFiber ExecuteNewWhile(ThreadStart start, Func<bool> condition) => ExecuteNewWhile(start, null, condition);

		public static void SleepUntil(Func<bool> condition, int timeOut)
		{
			var end = Environment.TickCount64Ms() + timeOut;
			// A timeout of 0 or less means wait with no limit.
			while (!condition() && (timeOut <= 0 || Environment.TickCount64Ms() < end))
				Yield();
		}

		public static void SleepWhile(Func<bool> condition, int timeOut) => SleepUntil(() => !condition(), timeOut);
		public static void WaitUntil(Func<bool> condition, int timeOut) => SleepUntil(condition, timeOut);
		public static void WaitUntil(Func<bool> condition) => SleepUntil(condition, 0);
		public static void WaitWhile(Func<bool> condition, int timeOut) => SleepWhile(condition, timeOut);
		public static void WaitWhile(Func<bool> condition) => SleepWhile(condition, 0);
	}

	internal static class Environment
	{
		/// <summary>
		/// Counts from the first use of this class, so values compare only with each other, not
		/// with system uptime.
		/// </summary>
		internal static long TickCount64Ms() => s_clock.ElapsedMilliseconds;
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
	}
}
