/*
 * Turns a C# value into one 64-bit slot for a game command: every constructor and implicit
 * conversion funnels into the private constructor, which stores the raw bits, the source type and
 * a pointer flag. FromObject picks the matching constructor for a boxed value at run time. Strings
 * are copied into an unmanaged, zero-terminated UTF-8 buffer that the instance owns; CleanUp frees
 * it and is reached through Dispose or the finalizer. CopyBack runs an optional action held by the
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Rage.Native
{
	/// <summary>
	/// Represents a single canonicalized argument passed to a command.
	/// </summary>
	public sealed class NativeArgument : IDisposable
	{
		/// <summary>
		/// Raw bits handed to the command; smaller integers are zero-extended, floats are stored by
		/// bit pattern, and strings and pointers by address.
		/// </summary>
		private long m_value;
		/// <summary>
		/// Type the value came from, kept beside the bits because the bits alone don't tell an int
		/// from a float.
		/// </summary>
		private Type m_type;
		private bool m_pointer;
		/// <summary>
		/// Address of the UTF-8 buffer this instance allocated, or zero when none is owned; CleanUp
		/// frees it and resets it to zero.
		/// </summary>
		private IntPtr m_string;
		/// <summary>
		/// Action that CopyBack runs; when null, CopyBack does nothing.
		/// </summary>
		private Action m_copyBack;

		/// <summary>
		/// Returns <c>true</c> if the value is string.
		/// </summary>
		public bool IsString
		{
			// True only after FromString allocated a buffer, so a null string or an already freed
			// buffer reads false.
			get { return m_string != IntPtr.Zero; }
		}

        /// <summary>
        /// Returns <c>true</c> if the value is a pointer.
        /// </summary>
        public bool IsPointer
        {
            get { return m_pointer; }
            set { m_pointer = value; }
        }

		/// <summary>
		/// Gets or sets the value of this object.
		/// </summary>
		public long Value
		{
			get { return m_value; }
			// Setting this replaces the bits directly; it does not touch an owned string buffer,
			// which CleanUp still frees.
			set { m_value = value; }
		}

		/// <summary>
		/// Gets or sets the parameter type of this object.
		/// </summary>
		public Type ParameterType
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// pointer defaults to false, so only the typed-pointer, NativeString and NativePointer
		/// overloads set it; the IntPtr overload leaves it false even though it holds an address.
		/// </summary>
		private NativeArgument(long value, Type type, bool pointer = false)
		{
			m_value = value;
			m_type = type;
			m_pointer = pointer;
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(Vector3* value)
			: this((long)value, typeof(Vector3*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a player argument.
		/// </summary>
		public NativeArgument(Player value)
			: this(value == null ? 0 : value.Index, typeof(Player))
		{
		}

		/// <summary>
		/// Canonicalizes a model argument.
		/// </summary>
		public NativeArgument(Model value)
			: this(value.Hash, typeof(Model))
		{
		}

		/// <summary>
		/// Canonicalizes a handle argument.
		/// </summary>
		public NativeArgument(IHandleable value)
			: this((long)(value == null ? 0ul : (uint)value.Handle), value?.GetType() ?? typeof(IHandleable))
		{
		}

		/// <summary>
		/// Canonicalizes a string argument.
		/// </summary>
		public NativeArgument(NativeString value)
			: this((value == null ? 0 : (long)value.Address), typeof(NativeString), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		public NativeArgument(NativePointer pointer)
			: this(pointer == null ? 0 : (long)pointer.Address, typeof(NativePointer), true)
		{
		}

		/// <summary>
		/// Canonicalizes an IntPtr argument.
		/// </summary>
		public NativeArgument(IntPtr address)
			: this((long)address, typeof(IntPtr))
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(sbyte* value)
			: this((long)value, typeof(sbyte*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(bool* value)
			: this((long)value, typeof(bool*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(float* value)
			: this((long)value, typeof(float*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(ulong* value)
			: this((long)value, typeof(ulong*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(long* value)
			: this((long)value, typeof(long*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(uint* value)
			: this((long)value, typeof(uint*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(int* value)
			: this((long)value, typeof(int*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a pointer argument.
		/// </summary>
		unsafe public NativeArgument(void* value)
			: this((long)value, typeof(void*), true)
		{
		}

		/// <summary>
		/// Canonicalizes a byte argument.
		/// </summary>
		public NativeArgument(byte value)
			: this(value, typeof(byte))
		{
		}

		/// <summary>
		/// Canonicalizes a bool argument.
		/// </summary>
		public NativeArgument(bool value)
			: this(value ? 1 : 0, typeof(bool))
		{
		}

		/// <summary>
		/// Canonicalizes a float argument.
		/// </summary>
		unsafe public NativeArgument(float value)
			: this(*((uint*)&value), typeof(float))
		{
		}

		/// <summary>
		/// Canonicalizes an ulong argument.
		/// </summary>
		public NativeArgument(ulong value)
			: this(unchecked((long)value), typeof(ulong))
		{
		}

		/// <summary>
		/// Canonicalizes a long argument.
		/// </summary>
		public NativeArgument(long value)
			: this(value, typeof(long))
		{
		}

		/// <summary>
		/// Canonicalizes a uint argument.
		/// </summary>
		public NativeArgument(uint value)
			: this(value, typeof(uint))
		{
		}

		/// <summary>
		/// Canonicalizes a int argument.
		/// </summary>
		public NativeArgument(int value)
			: this(unchecked((uint)value), typeof(int))
		{
		}

		internal static NativeArgument FromString(string text)
		{
			// The string type is recorded even for null text, where the value stays 0 and nothing
			// is allocated.
			var instance = new NativeArgument(0L, typeof(string));
			if(text != null)
			{
				instance.m_string = Utf8Alloc(text);
				// The buffer address doubles as the value, so the command receives a pointer to
				// the text.
				instance.m_value = (long)instance.m_string;
			}

			return instance;
		}

		/// <summary>
		/// Cases are tested in order, so the types listed earlier take precedence over later,
		/// broader ones.
		/// </summary>
		internal static NativeArgument FromObject(object o)
		{
			switch(o)
			{
				case null:
					// null becomes a long 0, not a pointer.
					return new NativeArgument(0L);

				case NativeArgument a:
					// The same instance is returned, not a copy, so disposing the result also
					// frees the caller's string buffer.
					return a;

				case string s:
					// Allocates unmanaged memory; the result must be disposed or cleaned up to
					// release it.
					return FromString(s);

				case bool v:
					return new NativeArgument(v);

				// The int overload goes through an unchecked uint cast, so -1 is stored as
				// 4294967295 with the upper 32 bits zero rather than sign-extended.
				case int v:
					return new NativeArgument(v);

				case uint v:
					return new NativeArgument(v);

				case long v:
					return new NativeArgument(v);

				case ulong v:
					return new NativeArgument(v);

				// Stored as its IEEE bit pattern zero-extended to 64 bits: 1.0f becomes
				// 0x3F800000.
				case float v:
					return new NativeArgument(v);

				// Narrowed to float first, so digits beyond float precision are lost.
				case double v:
					return new NativeArgument((float)v);

				case byte v:
					return new NativeArgument(v);

				// Widened to int and then zero-extended like one: (short)-2 becomes 0xFFFFFFFE.
				case short v:
					return new NativeArgument((int)v);

				// Goes through long, so a negative enum value is sign-extended to all 64 bits,
				// unlike the int case; a value that doesn't fit a long makes Convert.ToInt64
				// throw.
				case Enum v:
					return new NativeArgument(Convert.ToInt64(v));

				// Model and Player come before IHandleable, so a model passes its hash and a
				// player its index.
				case Model v:
					return new NativeArgument(v);

				case Player v:
					return new NativeArgument(v);

				// The handle is truncated to uint and zero-extended; null gives 0.
				case IHandleable v:
					return new NativeArgument(v);

				case NativePointer v:
					return new NativeArgument(v);

				case NativeString v:
					return new NativeArgument(v);

				case IntPtr v:
					return new NativeArgument(v);

				case Vector3 v:
					// Only a pointer to a Vector3 has an overload; a Vector3 by value is refused
					// here.
					throw new NotSupportedException("Pass a Vector3 to a game command as its three floats (X, Y, Z)");

				default:
					throw new NotSupportedException("Game command arguments of type " + o.GetType().FullName + " aren't supported on the GTA V Port yet");
            }
		}

		internal void CopyBack()
		{
			m_copyBack?.Invoke();
		}

		/// <summary>
		/// Encodes to UTF-8 and adds one zero byte: "abc" takes 3 bytes and a 4-byte block with 0
		/// at offset 3, while non-ASCII characters take more than one byte each. The caller owns
		/// the block and must release it with FreeHGlobal.
		/// </summary>
		static IntPtr Utf8Alloc(string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			var address = Marshal.AllocHGlobal(bytes.Length + 1);
			Marshal.Copy(bytes, 0, address, bytes.Length);
			Marshal.WriteByte(address, bytes.Length, 0);
			return address;
		}

		/// <summary>
		/// Zeroing m_string after freeing makes a second call do nothing, which lets both Dispose
		/// and the finalizer call it.
		/// </summary>
		public void CleanUp()
		{
			if(m_string != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(m_string);
				m_string = IntPtr.Zero;
			}
        }

        unsafe public static implicit operator NativeArgument(Vector3 *value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(Player value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(Model value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(NativeString value)
        {
            return new NativeArgument(value);
        }

		/// <summary>
		/// A null string converts to a zero-valued argument with no buffer.
		/// </summary>
		public static implicit operator NativeArgument(string value)
		{
			return FromString(value);
		}

		public static implicit operator NativeArgument(NativePointer pointer)
        {
            return new NativeArgument(pointer);
        }

        public static implicit operator NativeArgument(IntPtr value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(bool* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(sbyte* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(float* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(ulong* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(long* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(uint* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(int* value)
        {
            return new NativeArgument(value);
        }

        unsafe public static implicit operator NativeArgument(void* value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(byte value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(bool value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(float value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(ulong value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(long value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(uint value)
        {
            return new NativeArgument(value);
        }

        public static implicit operator NativeArgument(int value)
        {
            return new NativeArgument(value);
        }

        /// <summary>
        /// The cast picks the IHandleable constructor, so the entity is passed by its handle.
        /// </summary>
        public static implicit operator NativeArgument(Entity value)
        {
            return new NativeArgument((IHandleable)value);
        }

        private void Dispose(bool disposing)
        {
            CleanUp();
        }

        /// <summary>
        /// Frees the buffer now and tells the runtime not to finalize an instance already cleaned
        /// up.
        /// </summary>
        public void Dispose()
        {
            CleanUp();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the string buffer if the instance was never disposed.
        /// </summary>
        ~NativeArgument()
        {
            CleanUp();
        }
    }
}
