// Stand-in for GTA V itself, as ScriptHookV's native invoker reaches it: answers natives by name, keeping what
// they set, request and create and handing it back, also to getters of other names (s_links). No game logic.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace GTA.Native
{
    public static unsafe class GameWorld
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Handler(ulong hash, ulong* args, int count, ulong* results);

        [DllImport("libScriptHookV.so")]
        private static extern void shv_set_handler(Handler handler);

        private const int Results = 32, Kept = 32;
        // The handler is kept here: the invoker holds only its address.
        private static Handler s_handler;
        private static readonly Dictionary<ulong, string> s_names = new Dictionary<ulong, string>();
        private static readonly HashSet<uint> s_alive = new HashSet<uint>();
        // What SET_X stored, by handle (0: the call had no live handle first) and X: the values of each call, newest
        // last, one call per first value.
        private static readonly Dictionary<uint, Dictionary<string, List<ulong[]>>> s_values = new Dictionary<uint, Dictionary<string, List<ulong[]>>>();
        private static readonly Dictionary<string, IntPtr> s_strings = new Dictionary<string, IntPtr>();
        private static readonly string[] s_endable = { "ENTITY", "PED", "VEHICLE", "OBJECT", "BLIP", "CAM", "SCRIPT_FIRE", "GROUP" };
        // Getters that read what natives of other names stored: the keys those stored under (SET_X under X, a request or
        // a creation under the native's own name), the first with a fitting call answering, and the position of the
        // value read past the getter's own arguments (-1: true).
        private static readonly Dictionary<string, (string Keys, int Value)> s_links = new Dictionary<string, (string, int)>
        {
            ["GET_CLOCK_HOURS"] = ("CLOCK_TIME", 0), ["GET_CLOCK_MINUTES"] = ("CLOCK_TIME", 1), ["GET_CLOCK_SECONDS"] = ("CLOCK_TIME", 2),
            ["GET_CLOCK_DAY_OF_MONTH"] = ("CLOCK_DATE", 0), ["GET_CLOCK_MONTH"] = ("CLOCK_DATE", 1), ["GET_CLOCK_YEAR"] = ("CLOCK_DATE", 2),
            ["GET_BLIP_INFO_ID_COORD"] = ("BLIP_COORDS ENTITY_COORDS", 0),
            ["GET_BLIP_INFO_ID_ENTITY_INDEX"] = ("ADD_BLIP_FOR_ENTITY", 0),
            ["IS_PED_GROUP_MEMBER"] = ("PED_AS_GROUP_MEMBER", -1),
            ["IS_ENTITY_A_MISSION_ENTITY"] = ("ENTITY_AS_MISSION_ENTITY", 0),
            ["GET_VEHICLE_DOOR_LOCK_STATUS"] = ("VEHICLE_DOORS_LOCKED", 0),
            ["IS_VEHICLE_STOLEN"] = ("VEHICLE_IS_STOLEN", 0),
            ["IS_VEHICLE_SIREN_ON"] = ("VEHICLE_SIREN", 0),
            ["GET_IS_VEHICLE_ENGINE_RUNNING"] = ("VEHICLE_ENGINE_ON", 0),
            ["IS_TAXI_LIGHT_ON"] = ("TAXI_LIGHTS", 0),
            ["CAN_PED_RAGDOLL"] = ("PED_CAN_RAGDOLL", 0),
            ["GET_PED_DRAWABLE_VARIATION"] = ("PED_COMPONENT_VARIATION", 0), ["GET_PED_TEXTURE_VARIATION"] = ("PED_COMPONENT_VARIATION", 1),
            // Assets stream in at once.
            ["HAS_ANIM_SET_LOADED"] = ("REQUEST_ANIM_SET", -1), ["HAS_WEAPON_ASSET_LOADED"] = ("REQUEST_WEAPON_ASSET", -1),
            ["HAS_ANIM_DICT_LOADED"] = ("REQUEST_ANIM_DICT", -1),
        };
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();
        private static uint s_next = 0x20000, s_player;
        private static float s_frameTime;
        private static int s_frames;

        /// <summary>Hands the world to the native invoker; the player's ped exists from here on.</summary>
        public static void Register()
        {
            using (var reader = new StreamReader(typeof(GameWorld).Assembly.GetManifestResourceStream("GTA.natives.txt")))
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    int space = line.IndexOf(' ');
                    if (space > 0) s_names[Convert.ToUInt64(line.Substring(space + 1), 16)] = line.Substring(0, space).TrimStart('_');
                }
            lock (s_alive) s_player = New(1, (uint)PedHash.FreemodeMale01, new ulong[4]);
            s_handler = Call;
            shv_set_handler(s_handler);
        }

        /// <summary>Called by the script host at the start of each frame with the last frame's length.</summary>
        public static void Frame(float seconds) { lock (s_alive) { s_frameTime = seconds; s_frames++; } }

        private static void Call(ulong hash, ulong* args, int count, ulong* results)
        {
            try
            {
                if (!s_names.TryGetValue(hash, out string name)) return;
                var a = new ulong[count];
                for (int i = 0; i < count; i++) a[i] = args[i];
                ulong[] r;
                lock (s_alive) r = Answer(name, a);
                for (int i = 0; r != null && i < r.Length && i < Results; i++) results[i] = r[i];
            }
            catch (Exception e) { Console.Error.WriteLine("Game world: " + e); }
        }

        private static ulong[] Answer(string name, ulong[] a)
        {
            ulong first = a.Length > 0 ? a[0] : 0;
            uint model = (uint)first;
            switch (name)
            {
                case "PLAYER_PED_ID": return new ulong[] { s_player };
                case "GET_PLAYER_PED": case "GET_PLAYER_PED_SCRIPT_INDEX": return first == 0 ? new ulong[] { s_player } : null;
                case "IS_SCREEN_FADED_IN": return Bool(true);
                case "GET_GAME_TIMER": return new[] { (ulong)s_clock.ElapsedMilliseconds };
                case "GET_FRAME_TIME": return new ulong[] { Bits(s_frameTime) };
                case "GET_FRAME_COUNT": return new[] { (ulong)s_frames };
                case "IS_MODEL_VALID": case "IS_MODEL_IN_CDIMAGE": case "HAS_MODEL_LOADED": return Bool(IsPed(model) || IsVehicle(model));
                case "IS_MODEL_A_PED": return Bool(IsPed(model));
                case "IS_MODEL_A_VEHICLE": return Bool(IsVehicle(model));
                case "GET_DISPLAY_NAME_FROM_VEHICLE_MODEL":
                    return IsVehicle(model) ? new[] { Text(Enum.GetName(typeof(VehicleHash), model).ToUpperInvariant()) } : null;
            }
            if (name.StartsWith("CREATE_") || name.StartsWith("ADD_BLIP_FOR_") || name == "START_SCRIPT_FIRE")
            {
                // The handle also keeps the arguments it was made with, under the creating native's name.
                uint handle = Create(name, a);
                Put(handle, name, a);
                return new ulong[] { handle };
            }
            if (name.StartsWith("DOES_") && name.EndsWith("_EXIST")) return Bool(s_alive.Contains((uint)first));
            int verb = name.IndexOf('_');
            if (verb > 0 && a.Length > 0 && (name.StartsWith("DELETE_") || name.StartsWith("REMOVE_") || name.StartsWith("DESTROY_"))
                && Array.IndexOf(s_endable, name.Substring(verb + 1)) >= 0)
            {
                End(first);
                return null;
            }
            if (name.StartsWith("SET_") && a.Length > 0) { Store(name.Substring(4), a); return null; }
            if (name.StartsWith("REQUEST_") && a.Length > 0) { Store(name, a); return null; }
            return Read(name, a);
        }

        // A new handle, with its kind (by the native's name), model, position and heading.
        private static uint Create(string name, ulong[] a)
        {
            string[] words = name.Split('_');
            int kind = Array.IndexOf(words, "PED") > 0 ? 1 : Array.IndexOf(words, "VEHICLE") > 0 ? 2 : Array.IndexOf(words, "OBJECT") > 0 ? 3 : 0;
            int m = Array.FindIndex(a, v => IsPed((uint)v) || IsVehicle((uint)v));
            if (m < 0 && kind == 3) m = 0;
            // Made at or for a live entity (a blip for it, a ped in it): where that entity is.
            if (a.Length > 0 && s_alive.Contains((uint)a[0]))
            {
                ulong[] at = new ulong[4];
                Array.Copy(Latest((uint)a[0], "ENTITY_COORDS") ?? at, at, 3);
                at[3] = (Latest((uint)a[0], "ENTITY_HEADING") ?? at)[0];
                return New(kind, m < 0 ? 0 : (uint)a[m], at);
            }
            // Otherwise position and heading follow the model (or lead), past any string such as a camera's name.
            int p = m + 1;
            while (p < a.Length && IsAddress(a[p])) p++;
            return New(kind, m < 0 ? 0 : (uint)a[m], Slice(a, p, 4));
        }

        private static uint New(int kind, uint model, ulong[] at)
        {
            uint handle = s_next++;
            s_alive.Add(handle);
            if (kind > 0) { Put(handle, "ENTITY_TYPE", (ulong)kind); Put(handle, "ENTITY_MODEL", model); }
            Put(handle, "ENTITY_COORDS", at[0], at[1], at[2]);
            Put(handle, "ENTITY_HEADING", at[3]);
            return handle;
        }

        // Ends the handle given, or the one a handle pointer points to, writing 0 back through the pointer.
        private static void End(ulong arg)
        {
            uint handle = IsAddress(arg) ? *(uint*)arg : (uint)arg;
            if (s_alive.Remove(handle)) s_values.Remove(handle);
            if (IsAddress(arg)) *(uint*)arg = 0;
        }

        // SET_X(handle, values...): the values under X for that handle; without a live handle first, all of them
        // under X alone. Strings are copied, so reading them back still finds them.
        private static void Store(string key, ulong[] a)
        {
            if (key.EndsWith("_NO_OFFSET")) key = key.Substring(0, key.Length - "_NO_OFFSET".Length);
            uint handle = s_alive.Contains((uint)a[0]) ? (uint)a[0] : 0;
            Put(handle, key, Values(a, handle));
        }

        // The values past the handle (if any), strings as their copied text, which is one address a text.
        private static ulong[] Values(ulong[] a, uint handle)
        {
            ulong[] values = Slice(a, handle == 0 ? 0 : 1, a.Length - (handle == 0 ? 0 : 1));
            for (int i = 0; i < values.Length; i++)
                if (IsAddress(values[i])) values[i] = Text(Utf8(values[i]));
            return values;
        }

        private static void Put(uint handle, string key, params ulong[] values)
        {
            if (!s_values.TryGetValue(handle, out var keys)) s_values[handle] = keys = new Dictionary<string, List<ulong[]>>();
            if (!keys.TryGetValue(key, out var list)) keys[key] = list = new List<ulong[]>();
            list.RemoveAll(v => v.Length == 0 || values.Length == 0 || v[0] == values[0]);
            list.Add(values);
            if (list.Count > Kept) list.RemoveAt(0);
        }

        private static ulong[] Latest(uint handle, string key)
            => s_values.TryGetValue(handle, out var keys) && keys.TryGetValue(key, out var list) ? list[list.Count - 1] : null;

        // GET_X / IS_X / X (handle, ...): what SET_X stored, raw, one slot each. Pointer arguments get the values
        // written through them, one each.
        private static ulong[] Read(string name, ulong[] a)
        {
            string key = name.StartsWith("GET_IS_") ? name.Substring(7) : name.StartsWith("GET_") ? name.Substring(4)
                : name.StartsWith("IS_") ? name.Substring(3) : name;
            uint handle = a.Length > 0 && s_alive.Contains((uint)a[0]) ? (uint)a[0] : 0;
            if (!s_values.TryGetValue(handle, out var keys)) return null;
            if (s_links.TryGetValue(name, out var link)) return Linked(keys, link, Values(a, handle));
            if (!(keys.TryGetValue(key, out var list) || keys.TryGetValue(name, out list))) return null;
            var pointers = new List<ulong>();
            var extras = new List<ulong>();
            for (int i = handle == 0 ? 0 : 1; i < a.Length; i++) (IsAddress(a[i]) ? pointers : extras).Add(a[i]);
            ulong[] values = Match(list, extras);
            if (pointers.Count == 0) return values;
            for (int i = 0; i < pointers.Count && i < values.Length; i++) *(uint*)pointers[i] = (uint)values[i];
            return Bool(true);
        }

        // A linked getter reads the newest call whose values begin with its own arguments (strings by their text).
        private static ulong[] Linked(Dictionary<string, List<ulong[]>> keys, (string Keys, int Value) link, ulong[] own)
        {
            foreach (string key in link.Keys.Split(' '))
            {
                ulong[] v = keys.TryGetValue(key, out var list) ? Newest(list, own, own.Length, own.Length) : null;
                if (v != null) return link.Value < 0 ? Bool(true) : Slice(v, own.Length + link.Value, 3);
            }
            return null;
        }

        // When the values start with a small number (an index: a door, a mod type, a flag), the call whose leading
        // values equal the reading native's own arguments answers with the values after them; else the newest.
        private static ulong[] Match(List<ulong[]> list, List<ulong> extras)
        {
            ulong[] newest = list[list.Count - 1];
            if (newest.Length > 0 && newest[0] < 0x10000)
                for (int j = extras.Count; j > 0; j--)
                {
                    ulong[] v = Newest(list, extras, j, j + 1);
                    if (v != null) return Slice(v, j, v.Length - j);
                }
            return newest;
        }

        // The newest call of at least length values whose first count values equal the given ones.
        private static ulong[] Newest(List<ulong[]> list, IList<ulong> own, int count, int length)
        {
            for (int e = list.Count - 1; e >= 0; e--)
            {
                ulong[] v = list[e];
                if (v.Length < length) continue;
                int k = 0;
                while (k < count && v[k] == own[k]) k++;
                if (k == count) return v;
            }
            return null;
        }

        private static bool IsPed(uint model) => Enum.IsDefined(typeof(PedHash), model);
        private static bool IsVehicle(uint model) => Enum.IsDefined(typeof(VehicleHash), model);
        // Values past 32 bits, yet in user space, are addresses: handles, ints and floats travel in the low 32.
        private static bool IsAddress(ulong v) => v > 0xFFFFFFFFUL && v < 0x800000000000UL;
        private static ulong[] Bool(bool value) => new ulong[] { value ? 1UL : 0UL };
        private static uint Bits(float value) => *(uint*)&value;

        private static ulong[] Slice(ulong[] a, int start, int length)
        {
            var slice = new ulong[length];
            if (start < a.Length) Array.Copy(a, start, slice, 0, Math.Min(length, a.Length - start));
            return slice;
        }

        private static string Utf8(ulong address)
        {
            byte* text = (byte*)address;
            int length = 0;
            while (length < 4096 && text[length] != 0) length++;
            return Encoding.UTF8.GetString(text, length);
        }

        // A string handed out stays allocated; each distinct text is allocated once.
        private static ulong Text(string text)
        {
            if (!s_strings.TryGetValue(text, out IntPtr address))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                address = Marshal.AllocHGlobal(bytes.Length + 1);
                Marshal.Copy(bytes, 0, address, bytes.Length);
                Marshal.WriteByte(address, bytes.Length, 0);
                s_strings[text] = address;
            }
            return (ulong)address;
        }
    }
}
