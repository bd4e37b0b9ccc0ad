/*
 * Owns a zeroed block of unmanaged memory of at least 8 bytes, exposed through Address. GetValue
 * reads it as a typed value through Shv.Convert, and SetValue writes into it. Dispose or the
 * finalizer frees it, and Address is zero afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Rage.Native
{
    public class NativePointer : IDisposable
    {
        private IntPtr m_memory;
        private int    m_size;

        internal IntPtr Address => m_memory;

        public unsafe NativePointer(int dataSize)
        {
            // At least 8 bytes, so that Convert's 8-byte read of the first slot stays inside the
            // block. The default of 24 fits a Vector3's three slots.
            m_size   = Math.Max(8, dataSize);
            m_memory = Marshal.AllocHGlobal(m_size);
            for (int i = 0; i < m_size; i++) ((byte*)m_memory)[i] = 0;
        }

        public NativePointer() : this(24)
        { }

        public unsafe ReturnType GetValue<ReturnType>() where ReturnType : struct
        {
            return (ReturnType)Shv.Convert((ulong*)m_memory, typeof(ReturnType));
        }

        public unsafe void SetValue<ReturnType>(ReturnType value) where ReturnType : struct
        {
            // A vector is written as GetValue and the game read it: each float in its own 8-byte
            // slot.
            if (value is Vector3 v)
            {
                Shv.Write((ulong*)m_memory, v);
                return;
            }
            // Other structs are marshalled to the start of the block in their own layout, not
            // spread over 8-byte slots.
            Marshal.StructureToPtr(value, m_memory, false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The zero check makes a second Dispose, or the finalizer after Dispose, do nothing.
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

        ~NativePointer() => Dispose(false);
    }
}
