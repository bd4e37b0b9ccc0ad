/*
 * Exposes a static game API that forwards most calls as named requests through N.Do, N.B, N.I,
 * N.U, N.F and N.S, and keeps a little state in static fields. OnFrame and RaiseFrameRender are
 * internal entry points: each OnFrame call advances TickCount, and RaiseFrameRender refreshes the
 * cached resolution, then calls the subscribed drawing handlers outside their locks. Some setters
 * cache their value before forwarding it, so TimeScale, DisableAutomaticRespawn and
 * FadeScreenOutOnDeath read back the stored flag, and IsPaused combines its stored flag with a
 * pause-menu query. Members with no counterpart here return zero or empty results, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rage.Native;

namespace Rage
{
    /// <summary>Compatibility surface of RAGEPluginHook's Rage.Game for the GTA V Port: display updates, input,
    /// time, notifications, scripts and natives all route directly onto the local game.</summary>
    public static class Game
    {
        /// <summary>
        /// Handlers for FrameRender, guarded by locking the list itself; RaiseFrameRender works on
        /// a snapshot, so handlers may subscribe or unsubscribe while they run.
        /// </summary>
        private static readonly List<EventHandler<GraphicsEventArgs>> s_frameRender = new List<EventHandler<GraphicsEventArgs>>();
        /// <summary>
        /// Handlers for RawFrameRender, locked the same way; RaiseFrameRender calls these before
        /// the FrameRender handlers.
        /// </summary>
        private static readonly List<EventHandler<GraphicsEventArgs>> s_rawFrameRender = new List<EventHandler<GraphicsEventArgs>>();
        /// <summary>
        /// Counts OnFrame calls and is read by TickCount.
        /// </summary>
        private static ulong s_ticks;
        private static float s_timeScale = 1f;
        /// <summary>
        /// Set on the first FindPattern call, so its warning is logged only once.
        /// </summary>
        private static bool s_patternTold;
        /// <summary>
        /// Zero-sized until first filled, either by RaiseFrameRender when the query reports
        /// positive sizes or lazily by Resolution.
        /// </summary>
        private static System.Drawing.Size s_resolution;
        private static GameConsole s_console;
        private static bool s_paused;
        /// <summary>
        /// Combined with s_fadeOnDeath when DisableAutomaticRespawn is set.
        /// </summary>
        private static bool s_noRespawn;
        private static bool s_fadeOnDeath = true;
        // GTA V "global" variable block (ScriptHookV): resolves a script global index to its heap address.
        [System.Runtime.InteropServices.DllImport("ScriptHookV.dll", EntryPoint = "?getGlobalPtr@@YAPEA_KH@Z", ExactSpelling = true)]
        private static extern unsafe ulong* GlobalPtr(int index);

        /// <summary>
        /// TickCount reports how many times this has been called, not the game's own frame count
        /// (see FrameCount).
        /// </summary>
        internal static void OnFrame() => s_ticks++;

        /// <summary>RPH's string hash (one-at-a-time, case-insensitive) — matches GTA V's own hashing.</summary>
        internal static uint Joaat(string text)
        {
            // A null text hashes like the empty string, and both return 0, because every step
            // below only shifts, adds or xors a zero hash.
            uint hash = 0;
            string value = text ?? "";
            for (int i = 0; i < value.Length; i++)
            {
                // Lowering each character makes "ABC" and "abc" hash alike; each character is
                // added as its UTF-16 code value.
                char ch = char.ToLowerInvariant(value[i]);
                hash += ch;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            // Final mixing runs once after the loop, on every input, including the empty one.
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return hash;
        }

        /// <summary>
        /// The prefix is the current fiber's plugin name, or "RPH" when there is no current fiber
        /// or it has no plugin.
        /// </summary>
        public static void LogTrivial(string text) => Host.Log("[" + (GameFiber.Current?.m_plugin?.Name ?? "RPH") + "] " + text);

        public static void LogTrivialDebug(string text) => LogTrivial(text);

        /// <summary>
        /// The start address is ignored; the result is the same as the single-argument overload.
        /// </summary>
        public static IntPtr FindPattern(string pattern, IntPtr startAddress) => FindPattern(pattern);

        public static IntPtr FindPattern(string pattern)
        {
            // The first call logs the notice and later calls stay silent; every call returns
            // IntPtr.Zero.
            if (!s_patternTold)
            {
                s_patternTold = true; // memory patterns no longer exist in the GTA V Port build
                LogTrivial("Game.FindPattern: memory patterns of the PC game don't exist on the GTA V Port (returns IntPtr.Zero).");
            }
            return IntPtr.Zero;
        }

        public static uint GetHashKey(string text) => Joaat(text);

        // ---------------------------------------------------------------- input

        public static bool IsKeyDown(Keys key) => Host.KeyDown(key);

        public static bool IsKeyDownRightNow(Keys key) => Host.KeyDownNow(key);

        // ---------------------------------------------------------------- state / time

        public static bool IsLoading => N.B("GET_IS_LOADING_SCREEN_ACTIVE");

        public static float FrameTime => N.F("GET_FRAME_TIME");

        public static uint GameTime => N.U("GET_GAME_TIMER");

        public static ulong TickCount => s_ticks;

        /// <summary>
        /// A new Player is built from the current player index on each read.
        /// </summary>
        public static Player LocalPlayer => Player.FromIndex(N.I("PLAYER_ID"));

        // ---------------------------------------------------------------- notifications / help text

        public static uint DisplayNotification(string text)
        {
            // The begin, add and end requests must run in this order; the end request posts the
            // text and its result is returned as the handle RemoveNotification accepts.
            N.Do("BEGIN_TEXT_COMMAND_THEFEED_POST", "STRING");
            N.Do("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME", text ?? "");
            return N.U("END_TEXT_COMMAND_THEFEED_POST_TICKER", false, true);
        }

        public static uint DisplayNotification(string textureDictionaryName, string textureName, string title, string subtitle, string text)
        {
            // The message-text step must come after the body text is added and before the ticker
            // is posted; null strings are sent as empty ones.
            N.Do("BEGIN_TEXT_COMMAND_THEFEED_POST", "STRING");
            N.Do("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME", text ?? "");
            N.Do("END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT", textureDictionaryName ?? "", textureName ?? "", false, 0, title ?? "", subtitle ?? "");
            return N.U("END_TEXT_COMMAND_THEFEED_POST_TICKER", false, true);
        }

        public static void DisplaySubtitle(string text, int duration)
        {
            N.Do("BEGIN_TEXT_COMMAND_PRINT", "STRING");
            N.Do("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME", text ?? "");
            N.Do("END_TEXT_COMMAND_PRINT", duration, true);
        }

        /// <summary>
        /// Shows the subtitle for a duration of 2500.
        /// </summary>
        public static void DisplaySubtitle(string text) => DisplaySubtitle(text, 2500);

        public static void DisplayHelp(string text, int duration)
        {
            N.Do("BEGIN_TEXT_COMMAND_DISPLAY_HELP", "STRING");
            N.Do("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME", text ?? "");
            N.Do("END_TEXT_COMMAND_DISPLAY_HELP", 0, false, true, duration);
        }
        /// <summary>
        /// A forever request passes -1 as the duration, otherwise 5000, the same as the
        /// one-argument overload.
        /// </summary>
        public static void DisplayHelp(string text, bool forever) => DisplayHelp(text, forever ? -1 : 5000);

        public static void DisplayHelp(string text) => DisplayHelp(text, 5000);

        /// <summary>Unloads the plugin that's currently executing and stops the calling fiber.</summary>
        public static void UnloadActivePlugin()
        {
            // Unload runs before the fiber is aborted, because Abort stops the calling fiber; with
            // no current fiber Unload receives null and Abort is skipped.
            Host.Unload(GameFiber.Current?.m_plugin, false);
            GameFiber.Current?.Abort();
        }
        // ---------------------------------------------------------------- controls

        public static bool IsControlPressed(int index, GameControl control) => N.B("IS_CONTROL_PRESSED", index, (int)control);

        public static bool IsControlJustPressed(int index, GameControl control) => N.B("IS_CONTROL_JUST_PRESSED", index, (int)control);

        public static bool IsControlJustReleased(int index, GameControl control) => N.B("IS_CONTROL_JUST_RELEASED", index, (int)control);

        public static void DisableControlAction(int index, GameControl control, bool disable)
        {
            // The disable flag selects which of two requests is sent; both get the same index,
            // control number and trailing true.
            if (disable) N.Do("DISABLE_CONTROL_ACTION", index, (int)control, true);
            else N.Do("ENABLE_CONTROL_ACTION", index, (int)control, true);
        }

        // ---------------------------------------------------------------- display updates / resolution

        public static event EventHandler<GraphicsEventArgs> FrameRender
        {
            // Subscribing the same handler twice adds it twice, and each removal takes out one
            // occurrence; removing an absent handler changes nothing.
            add { lock (s_frameRender) s_frameRender.Add(value); }
            remove { lock (s_frameRender) s_frameRender.Remove(value); }
        }

        public static event EventHandler<GraphicsEventArgs> RawFrameRender
        {
            add { lock (s_rawFrameRender) s_rawFrameRender.Add(value); }
            remove { lock (s_rawFrameRender) s_rawFrameRender.Remove(value); }
        }

        /// <summary>
        /// Locks are taken in the order s_frameRender, then s_rawFrameRender, and held only long
        /// enough to copy both lists; handlers then run unlocked with a null sender and one shared
        /// args object.
        /// </summary>
        internal static unsafe void RaiseFrameRender()
        {
            int width = 0, height = 0;
            N.Do("GET_ACTUAL_SCREEN_RESOLUTION", &width, &height);
            // A zero or negative reading keeps the last good size instead of overwriting it.
            if (width > 0 && height > 0) s_resolution = new System.Drawing.Size(width, height);

            EventHandler<GraphicsEventArgs>[] handlers;
            lock (s_frameRender)
            {
                lock (s_rawFrameRender)
                {
                    handlers = s_rawFrameRender.Concat(s_frameRender).ToArray();
                }
            }

            // With no subscribers, no Graphics or args object is created.
            if (handlers.Length == 0) return;
            var args = new GraphicsEventArgs(new Graphics());
            foreach (var handler in handlers)
            {
                // A handler that throws is logged and removed from both lists, so a single failure
                // unsubscribes it for good while the remaining handlers in the snapshot still run.
                try { handler(null, args); }
                catch (Exception e)
                {
                    Host.Log("A frame drawing handler failed (" + handler.Method.DeclaringType?.FullName + "." + handler.Method.Name + "): " + e.GetType().Name + ": " + e.Message);
                    lock (s_frameRender) s_frameRender.Remove(handler);
                    lock (s_rawFrameRender) s_rawFrameRender.Remove(handler);
                }
            }
        }

        public static unsafe System.Drawing.Size Resolution
        {
            get
            {
                // The size is filled lazily here only if RaiseFrameRender has not yet stored one;
                // each missing dimension falls back on its own, so a reading of 1920 by 0 gives
                // 1920 by 720.
                if (s_resolution.Width == 0)
                {
                    int width = 0, height = 0;
                    N.Do("GET_ACTUAL_SCREEN_RESOLUTION", &width, &height);
                    s_resolution = new System.Drawing.Size(width > 0 ? width : 1280, height > 0 ? height : 720);
                }
                return s_resolution;
            }
        }

        // ---------------------------------------------------------------- script threads (plugin-started scripts)

        public static string[] GetRunningScripts()
        {
            // The iterator is reset before reading; the loop ends at the first thread id of 0 or
            // after 1024 ids, skips empty names and keeps duplicate names.
            var names = new List<string>();
            N.Do("SCRIPT_THREAD_ITERATOR_RESET");
            for (int i = 0; i < 1024; i++)
            {
                int thread = N.I("SCRIPT_THREAD_ITERATOR_GET_NEXT_THREAD_ID");
                if (thread == 0) break;
                string name = N.S("GET_NAME_OF_SCRIPT_WITH_THIS_ID", thread);
                if (!string.IsNullOrEmpty(name)) names.Add(name);
            }
            return names.ToArray();
        }

        public static uint StartNewScript(string name, int stackSize)
        {
            // The script is requested and then polled with a limit of 5000 passed to N.Wait; if it
            // has not loaded by then, 0 is returned and nothing is started.
            N.Do("REQUEST_SCRIPT", name);
            if (!N.Wait(() => N.B("HAS_SCRIPT_LOADED", name), 5000)) return 0;
            // The script is marked as no longer needed only after START_NEW_SCRIPT has run, so the
            // start does not depend on the request being kept.
            uint thread = (uint)N.I("START_NEW_SCRIPT", name, stackSize);
            N.Do("SET_SCRIPT_AS_NO_LONGER_NEEDED", name);
            return thread;
        }

        /// <summary>
        /// Uses a stack size of 1424.
        /// </summary>
        public static uint StartNewScript(string name) => StartNewScript(name, 1424);

        public static void TerminateAllScriptsWithName(string name) => N.Do("TERMINATE_ALL_SCRIPTS_WITH_THIS_NAME", name);

        /// <summary>
        /// Names are compared case-insensitively, so "Main" in exceptions spares "main". A null
        /// array spares nothing, and a name listed several times by GetRunningScripts is terminated
        /// once per listing.
        /// </summary>
        public static void TerminateAllScripts(params string[] exceptions)
        {
            foreach (var name in GetRunningScripts())
            {
                if (exceptions == null || !exceptions.Contains(name, StringComparer.OrdinalIgnoreCase))
                    TerminateAllScriptsWithName(name);
            }
        }

        // ---------------------------------------------------------------- scripting globals / hook memory API

        /// <summary>The script "global" (ScriptHookV's globals block) at the given global index.</summary>
        public static unsafe IntPtr GetScriptGlobalVariableAddress(int globalId)
        {
            // Any exception from the imported call, such as ScriptHookV.dll or its entry point not
            // being found, is turned into IntPtr.Zero.
            try { return (IntPtr)GlobalPtr(globalId); }
            catch { return IntPtr.Zero; }
        }

        /// <summary>Native addresses aren't queryable on the Port.</summary>
        public static IntPtr GetNativeAddress(string name) => IntPtr.Zero;

        /// <summary>Memory patterns don't exist on the Port build.</summary>
        public static IntPtr[] FindAllOccurrencesOfPattern(string pattern, IntPtr startAddress) => new IntPtr[0];

        public static IntPtr[] FindAllOccurrencesOfPattern(string pattern) => new IntPtr[0];

        public static unsafe IntPtr AllocateMemory(long size)
        {
            // AllocHGlobal does not clear the block, so the loop zeroes it byte by byte; a size of
            // 0 skips the loop. The caller owns the block and releases it with FreeMemory.
            IntPtr memory = System.Runtime.InteropServices.Marshal.AllocHGlobal((IntPtr)size);
            for (long i = 0; i < size; i++)
                *((byte*)(void*)memory + i) = 0;
            return memory;
        }

        public static void FreeMemory(IntPtr address)
        {
            // IntPtr.Zero is ignored, so freeing the result of a failed lookup is a no-op.
            if (address != IntPtr.Zero) System.Runtime.InteropServices.Marshal.FreeHGlobal(address);
        }

        /// <summary>Runs the action inline on the calling fiber.</summary>
        public static void ExecuteWithTls(Action action) => action?.Invoke();

        /// <summary>
        /// The console is created on first read and the same instance is returned afterwards.
        /// </summary>
        public static GameConsole Console => s_console ?? (s_console = new GameConsole());

        // ---------------------------------------------------------------- the rest of RPH's Game surface

        // Only verbose logging is kept; the finer levels are dropped.
        public static void LogVerbose(string text) => LogTrivial(text);
        public static void LogVeryVerbose(string text) { }
        public static void LogExtremelyVerbose(string text) { }
        public static void LogVerboseDebug(string text) { }
        public static void LogVeryVerboseDebug(string text) { }
        public static void LogExtremelyVerboseDebug(string text) { }

        public static void AddConsoleCommands(MethodInfo[] methods) { }
        public static void AddConsoleCommands(Type[] types) { }
        public static void AddConsoleCommands() { }

        public static void ReloadActivePlugin() => LogTrivial("Game.ReloadActivePlugin: reloading plugins isn't available on the GTA V Port.");

        public static void TerminateActivePlugin() => UnloadActivePlugin();

        public static Version ProductVersion => new Version(1, 0, 2699, 16);

        /// <summary>
        /// Matches the third component of ProductVersion.
        /// </summary>
        public static int BuildNumber => 2699;

        public static uint FrameCount => (uint)N.I("GET_FRAME_COUNT");

        public static float FrameRate
        {
            // Reciprocal of the frame time, so 0.016 gives 62.5; a zero or negative frame time
            // yields 0 instead of dividing.
            get { float frame = FrameTime; return frame > 0 ? 1f / frame : 0; }
        }

        public static float TimeScale
        {
            get => s_timeScale;
            // The getter returns this cached value, so a time scale changed by other means is not
            // reflected.
            set { s_timeScale = value; N.Do("SET_TIME_SCALE", value); }
        }

        /// <summary>Game.IsPaused reports true while a plugin pauses the game or the pause menu opens.</summary>
        internal static bool PausedByPlugin => s_paused;

        public static bool IsPaused
        {
            // Setting IsPaused to false while the pause menu is open still reads back true;
            // PausedByPlugin reports only the stored flag.
            get => s_paused || N.B("IS_PAUSE_MENU_ACTIVE");
            set { s_paused = value; N.Do("SET_GAME_PAUSED", value); }
        }

        public static int MaxWantedLevel
        {
            get => N.I("GET_MAX_WANTED_LEVEL");
            set => N.Do("SET_MAX_WANTED_LEVEL", value);
        }

        public static bool IsMissionActive
        {
            get => N.B("GET_MISSION_FLAG");
            set => N.Do("SET_MISSION_FLAG", value);
        }

        public static bool IsFullMapRevealForced { set => N.Do("SET_MINIMAP_HIDE_FOW", value); }

        public static bool ShowPoliceBlipsOnRadar { set => N.Do("SET_POLICE_RADAR_BLIPS", value); }

        public static bool DisableAutomaticRespawn
        {
            get => s_noRespawn;
            // Forwards fade-out only when respawn is not disabled and FadeScreenOutOnDeath is set,
            // so disabling respawn with fade on sends false.
            set { s_noRespawn = value; N.Do("SET_FADE_OUT_AFTER_DEATH", !value && s_fadeOnDeath); }
        }

        public static bool FadeScreenOutOnDeath
        {
            get => s_fadeOnDeath;
            // Sends the value as given; only the DisableAutomaticRespawn setter combines the two
            // flags.
            set { s_fadeOnDeath = value; N.Do("SET_FADE_OUT_AFTER_DEATH", value); }
        }

        public static void HandleRespawn() { }

        /// <summary>Host input is already read from the window in both cases.</summary>
        public static bool AlwaysReceiveKeyEvents { get; set; }

        public static bool IsScreenFadedIn => N.B("IS_SCREEN_FADED_IN");

        public static bool IsScreenFadedOut => N.B("IS_SCREEN_FADED_OUT");

        public static bool IsScreenFadingIn => N.B("IS_SCREEN_FADING_IN");

        public static bool IsScreenFadingOut => N.B("IS_SCREEN_FADING_OUT");

        public static void FadeScreenIn(int ms, bool wait)
        {
            N.Do("DO_SCREEN_FADE_IN", ms);
            // Waits up to ms + 2000 for the faded-in state, so a 1000 fade waits at most 3000; the
            // wait result is discarded.
            if (wait) N.Wait(() => N.B("IS_SCREEN_FADED_IN"), ms + 2000);
        }

        public static void FadeScreenIn(int ms) => FadeScreenIn(ms, false);

        public static void FadeScreenOut(int ms, bool wait)
        {
            N.Do("DO_SCREEN_FADE_OUT", ms);
            // Same bound as FadeScreenIn: ms + 2000, with the result discarded.
            if (wait) N.Wait(() => N.B("IS_SCREEN_FADED_OUT"), ms + 2000);
        }

        public static void FadeScreenOut(int ms) => FadeScreenOut(ms, false);

        public static void HideHelp() => N.Do("CLEAR_ALL_HELP_MESSAGES");

        /// <summary>
        /// The handle from DisplayNotification is cast back to int for the request.
        /// </summary>
        public static void RemoveNotification(uint handle) => N.Do("THEFEED_REMOVE_ITEM", (int)handle);

        /// <summary>
        /// A null id is sent as an empty string.
        /// </summary>
        public static string GetLocalizedString(string localizationStringId) => N.S("GET_FILENAME_FOR_AUDIO_CONVERSATION", localizationStringId ?? "");

        public static void SetRelationshipBetweenRelationshipGroups(RelationshipGroup sourceGroup, RelationshipGroup targetGroup, Relationship relationship)
            => N.Do("SET_RELATIONSHIP_BETWEEN_GROUPS", (int)relationship, sourceGroup.Hash, targetGroup.Hash);

        public static void LockMinimapAngle(int angle) => N.Do("LOCK_MINIMAP_ANGLE", angle);

        public static void UnlockMinimapAngle() => N.Do("UNLOCK_MINIMAP_ANGLE");

        public static void LockMinimapPosition(float x, float y)
            => N.Do("LOCK_MINIMAP_POSITION", x, y);

        public static void LockMinimapPosition(Vector2 position) => LockMinimapPosition(position.X, position.Y);

        /// <summary>
        /// The Z component is dropped; only X and Y lock the minimap.
        /// </summary>
        public static void LockMinimapPosition(Vector3 position) => LockMinimapPosition(position.X, position.Y);

        public static void UnlockMinimapPosition() => N.Do("UNLOCK_MINIMAP_POSITION");

        public static void SetRadarZoomLevelThisFrame(float zoomLevel) => N.Do("SET_RADAR_ZOOM_PRECISE", zoomLevel);

        // Clipboard, achievements, raw keyboard state: no analogue on the Port.
        public static string GetClipboardText() => "";
        public static void SetClipboardText(string text) { }
        public static int GetAchievementProgress(Achievement achievement) => 0;
        public static bool HasAchievementBeenPassed(Achievement achievement) => false;
        public static KeyboardState GetKeyboardState() => new KeyboardState();
        public static MouseState GetMouseState() => new MouseState();
        public static int GetMouseWheelDelta() => 0;

        public static bool IsAltKeyDownRightNow => Host.KeyDownNow(Keys.Menu);

        public static bool IsShiftKeyDownRightNow => Host.KeyDownNow(Keys.ShiftKey);

        public static bool IsControlKeyDownRightNow => Host.KeyDownNow(Keys.ControlKey);

        /// <summary>
        /// Reports a controller whenever the request for control index 2 says keyboard and mouse
        /// are not in use.
        /// </summary>
        public static bool IsControllerConnected => !N.B("IS_USING_KEYBOARD_AND_MOUSE", 2);

        /// <summary>
        /// Maps each button flag to one control number and yields the numbers of every flag set in
        /// the argument, so DPadUp | A yields 172 and 201.
        /// </summary>
        private static IEnumerable<int> Controls(ControllerButtons buttons)
        {
            return new[]
            {
                (ControllerButtons.DPadUp, 172 /*INPUT_FRONTEND_UP*/), (ControllerButtons.DPadDown, 173 /*INPUT_FRONTEND_DOWN*/),
                (ControllerButtons.DPadLeft, 174 /*INPUT_FRONTEND_LEFT*/), (ControllerButtons.DPadRight, 175 /*INPUT_FRONTEND_RIGHT*/),
                (ControllerButtons.Start, 199 /*INPUT_FRONTEND_PAUSE*/), (ControllerButtons.Back, 0 /*INPUT_NEXT_CAMERA*/),
                (ControllerButtons.LeftThumb, 209 /*INPUT_FRONTEND_LS*/), (ControllerButtons.RightThumb, 210 /*INPUT_FRONTEND_RS*/),
                (ControllerButtons.LeftShoulder, 205 /*INPUT_FRONTEND_LB*/), (ControllerButtons.RightShoulder, 206 /*INPUT_FRONTEND_RB*/),
                (ControllerButtons.A, 201 /*INPUT_FRONTEND_ACCEPT*/), (ControllerButtons.B, 202 /*INPUT_FRONTEND_CANCEL*/),
                (ControllerButtons.X, 203 /*INPUT_FRONTEND_X*/), (ControllerButtons.Y, 204 /*INPUT_FRONTEND_Y*/),
            }.Where(m => (buttons & m.Item1) != 0).Select(m => m.Item2);
        }

        public static bool IsControllerButtonDown(ControllerButtons controllerButton)
        {
            // All requires every listed button, so a combined mask is true only when each button
            // was just pressed; None is rejected first because All over no controls would be true.
            // Disabled controls count as well.
            return controllerButton != ControllerButtons.None
                && Controls(controllerButton).All(c => N.B("IS_CONTROL_JUST_PRESSED", 2, c) || N.B("IS_DISABLED_CONTROL_JUST_PRESSED", 2, c));
        }

        public static bool IsControllerButtonDownRightNow(ControllerButtons controllerButton)
        {
            // Same rules as IsControllerButtonDown, but it checks held state rather than a fresh
            // press.
            return controllerButton != ControllerButtons.None
                && Controls(controllerButton).All(c => N.B("IS_CONTROL_PRESSED", 2, c) || N.B("IS_DISABLED_CONTROL_PRESSED", 2, c));
        }

        /// <summary>Texture over a PNG file: reads its pixel dimensions from the header.</summary>
        public static Texture CreateTextureFromFile(string file)
        {
            // Width and height stay 0 for files that are too short, lack the two leading PNG
            // bytes, or cannot be read.
            int width = 0, height = 0;
            try
            {
                var bytes = System.IO.File.ReadAllBytes(file);
                if (bytes.Length > 24 && bytes[0] == 0x89 && bytes[1] == 0x50) // PNG: IHDR width/height at offsets 16/20 (big-endian)
                {
                    // Reads a big-endian 32-bit value, so bytes 00 00 01 00 at offsets 16 to 19
                    // give a width of 256.
                    width = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
                    height = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
                }
            }
            catch { /* unreadable file: report the dimensions as unknown */ }
            return new Texture(file, new System.Drawing.Size(width, height));
        }
    }
}
