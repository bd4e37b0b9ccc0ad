using System;

namespace Rage
{
	/// <summary>
	/// Runs a callback once, when disposed or finalized.
	/// </summary>
	public sealed class StaticFinalizer : IDisposable
	{
		Action m_callback;

		public StaticFinalizer(Action callback)
		{
			m_callback = callback;
		}

		/// <summary>
		/// The callback is taken and cleared before it runs, so a Dispose after finalization or a
		/// second Dispose does nothing.
		/// </summary>
		void Dispose(bool disposing)
		{
			var callback = m_callback;
			m_callback = null;
			// Exceptions are swallowed because this can run on the finalizer thread, where an
			// unhandled one would end the process.
			try { callback?.Invoke(); } catch { }
		}

		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is skipped, so the callback runs at most
			// once.
			GC.SuppressFinalize(this);
		}

		~StaticFinalizer()
		{
			Dispose(false);
		}
	}
}
