/*
 * Copies a managed string into unmanaged memory as UTF-8 bytes plus a zero terminator, readable as
 * a C string through Value or Address. A null string becomes an empty one. Dispose or the
 * finalizer frees the memory once.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Rage.Native
{
    public sealed class NativeString : IDisposable
    {
        private IntPtr m_memory;

        internal IntPtr Address => m_memory;

        public unsafe sbyte* Value => (sbyte*)m_memory;

        public NativeString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
            // One extra byte holds the terminator; for example, "é" is two UTF-8 bytes, so three
            // are allocated.
            m_memory     = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, m_memory, bytes.Length);
            Marshal.WriteByte(m_memory, bytes.Length, 0); // null terminator
        }

        /// <summary>
        /// Each conversion allocates new memory, which stays until that instance is disposed or
        /// finalized.
        /// </summary>
        public static implicit operator NativeString(string value) => new NativeString(value);

        private void Dispose(bool disposing)
        {
            if (m_memory != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_memory);
                m_memory = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~NativeString() => Dispose(false);
    }
}
