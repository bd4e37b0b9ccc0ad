using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Dynamic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Rage.Native
{
    // The bridge to GTA V itself, through the native invoker exported by
    // ScriptHookV.dll. Native names are mapped to hashes by a list embedded
    // in this assembly.
    internal static class Shv
    {
        [DllImport("ScriptHookV.dll", EntryPoint = "?nativeInit@@YAX_K@Z", ExactSpelling = true)]
        internal static extern void NativeInit(ulong hash);

        [DllImport("ScriptHookV.dll", EntryPoint = "?nativePush64@@YAX_K@Z", ExactSpelling = true)]
        internal static extern void NativePush64(ulong value);

        [DllImport("ScriptHookV.dll", EntryPoint = "?nativeCall@@YAPEA_KXZ", ExactSpelling = true)]
        internal static extern unsafe ulong* NativeCall();

        // Native names to hashes, read once from the embedded list.
        private static Dictionary<string, ulong> s_names;

        internal static ulong HashOf(string name)
        {
            // Filled lazily. The dictionary is assigned only after it is complete, so a concurrent
            // reader never sees a partly built table.
            if (s_names == null)
            {
                var names = new Dictionary<string, ulong>(StringComparer.OrdinalIgnoreCase);
                using (Stream stream = typeof(Shv).Assembly.GetManifestResourceStream("RagePluginHook.natives.txt"))
                using (var lines = new StreamReader(stream))
                {
                    string line;
                    while ((line = lines.ReadLine()) != null)
                    {
                        int space = line.IndexOf(' ');
                        // Lines without a space, or starting with one, are skipped. A later
                        // duplicate name overwrites the earlier one.
                        if (space <= 0) continue;
                        names[line.Substring(0, space)] = System.Convert.ToUInt64(line.Substring(space + 1), 16);
                    }
                }
                s_names = names;
            }

            // A "0x" prefix is read directly as a hexadecimal hash without using the table.
            if (name.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return System.Convert.ToUInt64(name.Substring(2), 16);
            if (s_names.TryGetValue(name, out ulong hash)) return hash;
            // Names with a leading underscore are also looked up without it.
            if (name.StartsWith("_") && s_names.TryGetValue(name.Substring(1), out hash)) return hash;
            throw new ArgumentException("Unknown game command (native) name: " + name, nameof(name));
        }

        /// <summary>
        /// Only the low 32 bits are tested, so leftover upper bits in the return slot do not count
        /// as true.
        /// </summary>
        internal static unsafe bool    Bool   (string name, params NativeArgument[] a) => (uint)*Call(HashOf(name), a) != 0;
        internal static unsafe int     Int    (string name, params NativeArgument[] a) => (int)*Call(HashOf(name), a);

        /// <summary>
        /// True when the control was just pressed, whether it is disabled or not.
        /// </summary>
        internal static bool Pressed(int control)
            => Bool("IS_DISABLED_CONTROL_JUST_PRESSED", (NativeArgument)2, (NativeArgument)control)
            || Bool("IS_CONTROL_JUST_PRESSED", (NativeArgument)2, (NativeArgument)control);

        /// <summary>
        /// Pushes the arguments in order, calls, then lets any argument that
        /// was really a variable reference (see <see cref="NativeArgument" />)
        /// write whatever the game handed back into it.
        /// </summary>
        internal static unsafe ulong* Call(ulong hash, NativeArgument[] arguments)
        {
            // The calling order is fixed: init with the hash, push each argument, call, then copy
            // back.
            NativeInit(hash);
            if (arguments != null)
                foreach (NativeArgument argument in arguments)
                    NativePush64((ulong)(argument == null ? 0L : argument.Value));
            // The result points into memory owned by the hook and is read before the next call.
            ulong* result = NativeCall();
            if (arguments != null)
                foreach (NativeArgument argument in arguments)
                    argument?.CopyBack();
            return result;
        }

        internal static unsafe object Convert(ulong* result, Type type)
        {
            if (type == null || type == typeof(void)) return null;
            // Enums are converted through their underlying integer type.
            if (type.IsEnum) return Enum.ToObject(type, Convert(result, Enum.GetUnderlyingType(type)));

            ulong value = *result;
            // As with Bool, only the low 32 bits are tested.
            if (type == typeof(bool)) return (value & 0xFFFFFFFFu) != 0;
            if (type == typeof(int)) return unchecked((int)value);
            if (type == typeof(uint)) return unchecked((uint)value);
            if (type == typeof(short)) return unchecked((short)value);
            if (type == typeof(ushort)) return unchecked((ushort)value);
            if (type == typeof(byte)) return unchecked((byte)value);
            if (type == typeof(sbyte)) return unchecked((sbyte)value);
            if (type == typeof(long)) return unchecked((long)value);
            if (type == typeof(ulong)) return value;
            if (type == typeof(float)) return *(float*)result;
            // Natives return single floats, so double widens the low 4 bytes.
            if (type == typeof(double)) return (double)*(float*)result;
            if (type == typeof(IntPtr)) return new IntPtr(unchecked((long)value));
            // The slot holds a pointer to UTF-8 text ending in a null byte; zero becomes null.
            if (type == typeof(string)) return value == 0 ? null : Utf8((byte*)value);
            // Each component is a float in the low half of its own 8-byte slot.
            if (type == typeof(Vector3)) return new Vector3(*(float*)result, *(float*)(result + 1), *(float*)(result + 2));
            if (type == typeof(Model)) return new Model(unchecked((uint)value));
            // Handle types are looked up through World.
            if (typeof(IHandleable).IsAssignableFrom(type))
                return World.HandleToObject(type, unchecked((uint)value));
            throw new NotSupportedException("Game command results of type " + type.FullName + " aren't supported on the GTA V Port yet");
        }

        /// <summary>
        /// Writes a vector as Convert reads it: each component a float in the low half of its own 8-byte slot.
        /// </summary>
        internal static unsafe void Write(ulong* slot, Vector3 v)
        {
            slot[0] = slot[1] = slot[2] = 0;
            *(float*)slot = v.X; *(float*)(slot + 1) = v.Y; *(float*)(slot + 2) = v.Z;
        }

        internal static unsafe string Utf8(byte* text)
        {
            int length = 0;
            while (text[length] != 0) length++;
            return Encoding.UTF8.GetString(text, length);
        }
    }

    public static class NativeFunction
    {
        public static unsafe object CallByName(string nativeName, Type returnType, params NativeArgument[] arguments)
        {
            return Shv.Convert(Shv.Call(DynamicNatives.Resolve(nativeName), arguments), returnType);
        }

        public static unsafe ReturnType CallByName<ReturnType>(string nativeName, params NativeArgument[] arguments) where ReturnType : struct
        {
            return (ReturnType)Shv.Convert(Shv.Call(DynamicNatives.Resolve(nativeName), arguments), typeof(ReturnType));
        }

        public static unsafe object CallByHash(ulong nativeHash, Type returnType, params NativeArgument[] arguments)
        {
            return Shv.Convert(Shv.Call(nativeHash, arguments), returnType);
        }

        public static unsafe ReturnType CallByHash<ReturnType>(ulong nativeHash, params NativeArgument[] arguments) where ReturnType : struct
        {
            return (ReturnType)Shv.Convert(Shv.Call(nativeHash, arguments), typeof(ReturnType));
        }

        public static unsafe object Call(ulong nativeHash, Type returnType, params NativeArgument[] arguments)
        {
            return Shv.Convert(Shv.Call(nativeHash, arguments), returnType);
        }

        public static dynamic Natives => DynamicNatives.Instance;
    }

    /// <summary>
    /// Every member invoked on this object becomes one native call, resolved
    /// by the member's own name (or <c>x</c> plus its hexadecimal hash).
    /// Arguments passed by <c>ref</c> or <c>out</c> are read back after the call.
    /// </summary>
    internal sealed class DynamicNatives : DynamicObject
    {
        internal static readonly DynamicNatives Instance = new DynamicNatives();

        private static readonly Dictionary<string, ulong> s_hashes = new Dictionary<string, ulong>();

        internal static ulong Resolve(string name)
        {
            // Resolved names are cached under their exact spelling, so any capitalization resolves
            // only once.
            lock (s_hashes) if (s_hashes.TryGetValue(name, out ulong known)) return known;

            ulong hash;
            // "x" followed by up to 17 hex characters is taken as a hash, for example "x1234ABCD"
            // gives 0x1234ABCD.
            if (name.Length >= 2 && name.Length <= 18 && (name[0] == 'x' || name[0] == 'X') &&
                ulong.TryParse(name.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out hash)) { }
            else
            {
                // A real game command name is SCREAMING_SNAKE_CASE, but plugins
                // also use natives under more than one capitalization style
                // ("GetBoxForScrapArea", "overrideFreemodeDlc", ...), so the
                // raw name, its snake_case form and underscore-prefixed
                // variants are all tried.
                string snake = System.Text.RegularExpressions.Regex.Replace(
                    System.Text.RegularExpressions.Regex.Replace(name, "([a-z0-9])([A-Z])", "$1_$2"), "([A-Z])([A-Z][a-z])", "$1_$2")
                    .ToUpperInvariant();
                hash = 0;
                foreach (string candidate in new[] { name, snake, "_" + name, "_" + snake })
                {
                    try { hash = Shv.HashOf(candidate); break; }
                    catch (ArgumentException) { continue; }
                }
                // A hash of zero means no candidate matched.
                if (hash == 0) throw new ArgumentException("Unknown game command (native) name: " + name, nameof(name));
            }

            lock (s_hashes) s_hashes[name] = hash;
            return hash;
        }

        // Which arguments the plugin itself is marking as a variable to write
        // back into, rather than passing the value along by itself.
        private static bool[] ByRef(InvokeMemberBinder binder, int count)
        {
            var result = new bool[count];
            try
            {
                const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                // Mono's binder keeps the list in a field rather than a property.
                if (!((binder.GetType().GetProperty("ArgumentInfo", any)?.GetValue(binder) ?? binder.GetType().GetField("_argumentInfo", any)?.GetValue(binder)) is System.Collections.IEnumerable info)) return result;
                int index = -1;
                // The first ArgumentInfo entry describes the target object, not an argument, so
                // indexing starts at -1.
                foreach (object flag in info)
                {
                    if (index >= 0 && index < count)
                    {
                        // ArgumentInfoFlags.IsRef | IsOut
                        object flags = flag.GetType().GetProperty("Flags", any)?.GetValue(flag);
                        int bits = flags == null ? 0 : Convert.ToInt32(flags);
                        // The value 24 is IsRef (8) plus IsOut (16).
                        result[index] = (bits & 24) != 0;
                    }
                    index++;
                }
            }
            catch { }
            return result;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            ulong hash = Resolve(binder.Name);
            bool[] writes = ByRef(binder, args.Length);

            // An argument's game representation is chosen by its C# type.
            var pins = new List<NativeArgument>();
            var storage = new IntPtr[args.Length];
            unsafe
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (writes[i])
                    {
                        // Room for a vector (three 8-byte slots) as well as
                        // plain values (one slot).
                        storage[i] = Marshal.AllocHGlobal(32);
                        ulong* slot = (ulong*)storage[i];
                        slot[0] = slot[1] = slot[2] = slot[3] = 0;
                        switch (args[i])
                        {
                            case float f: *(float*)slot = f; break;
                            case Vector3 v: Shv.Write(slot, v); break;
                            case null: break;
                            default:
                                try { var written = NativeArgument.FromObject(args[i]); *slot = unchecked((ulong)written.Value); }
                                catch { }
                                break;
                        }
                        // The native receives the address of the slot rather than the value.
                        pins.Add(new NativeArgument(slot));
                    }
                    else
                    {
                        switch (args[i])
                        {
                            // A vector or rotator is passed as three float arguments, which shifts
                            // the positions of later arguments.
                            case Vector3 v: pins.Add(v.X); pins.Add(v.Y); pins.Add(v.Z); break;
                            case Rotator r: pins.Add(r.Pitch); pins.Add(r.Roll); pins.Add(r.Yaw); break;
                            default: pins.Add(NativeArgument.FromObject(args[i])); break;
                        }
                    }
                }
            }

            // An explicit generic type argument picks the result type; without one, the first
            // three raw slots are wrapped in a NativeResult.
            Type expected = binder.GetType().GetProperty("TypeArguments")?.GetValue(binder) is System.Collections.Generic.IList<Type> types && types.Count > 0 ? types[0] : null;
            try
            {
                unsafe { ulong* raw = Shv.Call(hash, pins.ToArray()); result = expected != null ? Shv.Convert(raw, expected) : new NativeResult(raw[0], raw[1], raw[2]); }

                for (int i = 0; i < args.Length; i++)
                {
                    if (storage[i] == IntPtr.Zero) continue;
                    unsafe
                    {
                        ulong* slot = (ulong*)storage[i];
                        // A null by-ref argument is read back as an int.
                        Type type = args[i]?.GetType() ?? typeof(int);
                        try { args[i] = type == typeof(Vector3) ? Shv.Convert(slot, typeof(Vector3)) : Shv.Convert(slot, type); }
                        catch { args[i] = (int)*slot; }
                    }
                }
            }
            finally
            {
                // Temporary memory is released only after the result and all copy-backs have been
                // read, or when the call or its result's conversion fails. A NativeArgument the
                // caller passed in stays the caller's to clean up.
                foreach (IntPtr slot in storage) if (slot != IntPtr.Zero) Marshal.FreeHGlobal(slot);
                foreach (NativeArgument pin in pins) if (Array.IndexOf(args, pin) < 0) pin.CleanUp();
            }
            return true;
        }
    }
}
