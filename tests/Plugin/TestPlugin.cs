// The test plugin: its entry and exit points take part in the unloading job, and each [ConsoleCommand] works one job
// area through the plugin API and logs what it sees, one line a job ("area: ..."), for the tests to read.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Rage;
using Rage.Attributes;
using Rage.Native;

[assembly: Plugin("TestPlugin", Author = "tests", EntryPoint = "TestPlugin.Entry.Start", ExitPoint = "TestPlugin.Entry.Stop")]

namespace TestPlugin
{
    /// <summary>
    /// Holds the entry and exit points that the Plugin attribute names, plus the state they share
    /// with the Unload and AfterUnload commands.
    /// </summary>
    internal static class Entry
    {
        /// <summary>
        /// Set by the Unload command while Start spins on it; volatile makes each pass of Start's
        /// loop read it again instead of using a value it kept.
        /// </summary>
        internal static volatile bool s_unload;
        /// <summary>
        /// Kept so that Stop and AfterUnload can ask whether the helper fiber is still running.
        /// </summary>
        internal static GameFiber s_helper;
        /// <summary>
        /// Made in Start and read in Stop, to log whether the ped still counts as created by this
        /// plugin at exit.
        /// </summary>
        internal static Ped s_ped;

        internal static void Start()
        {
            // Logs whether at least 60 frames have gone by and whether the entry fiber may sleep,
            // both as True or False.
            Log("start", "frame>=60=" + (NativeFunction.CallByName<int>("GET_FRAME_COUNT") >= 60), "fiber=" + GameFiber.CanSleepNow);
            s_ped = new Ped(new Model("a_m_y_skater_01"), new Vector3(10, 20, 30), 0f);
            // The helper never leaves its loop on its own, so its finally line appears only if the
            // fiber is ended from outside, as an unload does.
            s_helper = GameFiber.StartNew(() =>
            {
                try { while (true) GameFiber.Yield(); }
                finally { Game.LogTrivial("unload: helper fiber ended"); }
            }, "helper");
            while (!s_unload) GameFiber.Yield();
            // Reached only after Unload sets the flag; the next line is logged only if the entry
            // fiber keeps running after it asks to unload itself.
            Game.UnloadActivePlugin();
            Game.LogTrivial("unload: the entry fiber went on after UnloadActivePlugin");
        }

        /// <summary>
        /// The exit point logs the terminating flag it receives, and whether the ped and the helper
        /// fiber are still there when it runs.
        /// </summary>
        internal static void Stop(bool terminating) =>
            Log("unload", "exit terminating=" + terminating, "created=" + s_ped.CreatedByTheCallingPlugin, "helperAlive=" + s_helper.IsAlive);

        /// <summary>
        /// Every value is formatted with the invariant culture, so numbers print with a dot and
        /// booleans as True or False on any machine; Log("keys", "ready") writes "keys: ready".
        /// </summary>
        internal static void Log(string area, params object[] values) =>
            Game.LogTrivial(area + ": " + string.Join(" ", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));

        /// <summary>
        /// Prints up to three decimals and drops trailing zeros: 61f prints "61", 0.5f prints "0.5"
        /// and 1/3f prints "0.333".
        /// </summary>
        internal static string F(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);
        /// <summary>
        /// Joins the three parts with commas, so (1.5, -2, 0) prints "1.5,-2,0".
        /// </summary>
        internal static string V(Vector3 v) => F(v.X) + "," + F(v.Y) + "," + F(v.Z);
    }

    /// <summary>
    /// Marked unsafe because Natives passes the addresses of locals to native calls.
    /// </summary>
    internal static unsafe class Commands
    {
        static void Log(string area, params object[] values) => Entry.Log(area, values);
        static string F(float f) => Entry.F(f);
        static string V(Vector3 v) => Entry.V(v);

        /// <summary>
        /// Converts the tick count to milliseconds by multiplying before dividing, so the fraction
        /// is kept: 25,000,000,000 ticks at 10,000,000 a second give 2500.
        /// </summary>
        [ConsoleCommand]
        static void Command_Stamp(string label) => Log("stamp", label, Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency);

        /// <summary>
        /// Registered as Typed; the console must turn its text into an int, a float, a bool and a
        /// WeatherType, and rest falls back to "default" when it is left out.
        /// </summary>
        [ConsoleCommand(Name = "Typed")]
        static void Arguments(int number, float scale, bool flag, WeatherType weather, string rest = "default") =>
            Log("console", number, F(scale), flag, weather, rest);

        [ConsoleCommand]
        static void Natives()
        {
            var car = new Vehicle("adder", new Vector3(1, 2, 3), 0f);
            // Health is set to 150 here and read back by name and by hash; the dynamic call below
            // then sets 160, which the dynamic, camel-case and untyped reads must all return.
            NativeFunction.CallByName<uint>("SET_ENTITY_HEALTH", car, 150, 0);
            int byName = NativeFunction.CallByName<int>("GET_ENTITY_HEALTH", car);
            int byHash = NativeFunction.CallByHash<int>(0xEEF059FAD016D209, car);
            NativeFunction.Natives.SET_ENTITY_HEALTH(car, 160, 0);
            int dynamic = NativeFunction.Natives.GET_ENTITY_HEALTH<int>(car);
            int camel = NativeFunction.Natives.GetEntityHealth<int>(car);
            // With no type argument the result is untyped, so the log casts it to int and compares
            // it with 160.
            var raw = NativeFunction.Natives.GET_ENTITY_HEALTH(car);
            NativeFunction.Natives.SET_VEHICLE_COLOURS(car, 3, 7);
            // primary needs a value before it is passed by ref; secondary, passed as out, doesn't.
            int primary = 0, secondary;
            NativeFunction.Natives.GET_VEHICLE_COLOURS(car, ref primary, out secondary);
            int p = 0, s = 0;
            // Reads the same colours again through pointers to the locals p and s; locals live on
            // the stack, so no fixed block is needed.
            NativeFunction.CallByName<bool>("GET_VEHICLE_COLOURS", car, &p, &s);
            // The native string is disposed as soon as the plate text has been set.
            using (var plate = new NativeString("RPH 123"))
                NativeFunction.CallByName<uint>("SET_VEHICLE_NUMBER_PLATE_TEXT", car, plate);
            // This overload takes the return type as a Type and hands back an object, which is
            // cast here to string.
            var text = (string)NativeFunction.CallByName("GET_VEHICLE_NUMBER_PLATE_TEXT", typeof(string), car);
            using (var pointer = new NativePointer())
            {
                // The primary colour now lands in the NativePointer and is read back with
                // GetValue<int> before the using block disposes it.
                NativeFunction.CallByName<bool>("GET_VEHICLE_COLOURS", car, pointer, &s);
                Log("natives", "byName=" + byName, "byHash=" + byHash, "dynamic=" + dynamic, "camel=" + camel,
                    "result=" + (int)raw + "/" + (raw == 160), "out=" + primary + "," + secondary, "pointers=" + p + "," + s,
                    "pointer=" + pointer.GetValue<int>(), "plate=" + text);
            }
        }

        [ConsoleCommand]
        static void Entities()
        {
            var car = new Vehicle("adder", new Vector3(100, 200, 30), 45f);
            var ped = new Ped(new Model("a_m_y_skater_01"), new Vector3(101, 201, 31), 90f);
            var bench = new Rage.Object("prop_bench_01a", new Vector3(102, 202, 32));
            ped.Health = 150;
            car.Position = new Vector3(5, 6, 7);
            Ped player = Game.LocalPlayer.Character;
            // The car's handle must find the car when asked for a Vehicle, and give null when
            // asked for a Ped.
            bool found = World.GetEntityByHandle<Vehicle>(car.Handle) == car && World.GetEntityByHandle<Ped>(car.Handle) == null;
            bool listed = World.GetAllVehicles().Contains(car) && World.GetAllPeds().Contains(ped) && World.GetAllPeds().Contains(player)
                && World.GetAllObjects().Contains(bench);
            // Captured before the deletes, so the log shows each entity's validity both before and
            // after ("->").
            string seen = "model=" + car.Model.Name + "/" + ped.Model.Name + " isVehicle=" + car.Model.IsVehicle + " at=" + V(car.Position)
                + " heading=" + F(car.Heading) + "/" + F(ped.Heading) + " health=" + ped.Health + " valid=" + ped.IsValid() + "/" + bench.IsValid();
            ped.Delete();
            bench.Delete();
            Log("entities", seen + "->" + ped.IsValid() + "/" + bench.IsValid(), "found=" + found, "listed=" + listed,
                "player=" + (player != null && player.IsValid()), "created=" + car.CreatedByTheCallingPlugin);
        }

        [ConsoleCommand]
        static void Tasks()
        {
            var ped = new Ped(new Model("a_m_y_skater_01"), new Vector3(1, 1, 1), 0f);
            var car = new Vehicle("police", new Vector3(2, 2, 2), 0f);
            // The names and Pause's status are read after ClearImmediately, so the log shows how a
            // cleared task reports itself.
            Rage.Task pause = ped.Tasks.Pause(1000);
            Rage.Task enter = ped.Tasks.EnterVehicle(car, -1);
            AnimationTask anim = ped.Tasks.PlayAnimation("amb@world_human_smoking@male@male_a@base", "base", 1f, AnimationFlags.Loop);
            // The using block disposes the sequence only after Execute has handed its two tasks to
            // the ped.
            using (var sequence = new TaskSequence(ped))
            {
                sequence.Tasks.Pause(500);
                sequence.Tasks.Wander();
                sequence.Execute();
            }
            ped.Tasks.ClearImmediately();
            Log("tasks", pause.Name, enter.Name, "status=" + pause.Status, "active=" + pause.IsActive,
                "anim=" + anim.AnimationDictionary.Name + "/" + anim.AnimationName, "ped=" + (anim.Ped == ped));
        }

        [ConsoleCommand]
        static void VehicleParts()
        {
            var car = new Vehicle("police", new Vector3(3, 4, 5), 0f);
            var other = new Vehicle("police", new Vector3(6, 7, 8), 0f);
            // The mod kit is installed before any mod index is set.
            car.Mods.InstallModKit();
            car.Mods.EngineModIndex = 2;
            car.Mods.ExhaustModIndex = 1;
            car.Wheels[0].BurstTire();
            car.Doors[1].Open(true);
            car.Windows[0].Smash();
            car.HandlingData.TopSpeed = 61f;
            car.LicensePlate = "PLATE";
            // other's top speed is read after car's is changed to 61, and again after car's
            // handling is set to null, so the log shows whether the two police cars share one
            // handling record.
            string shared = F(other.HandlingData.TopSpeed);
            car.HandlingData = null;
            Log("vehicle", "engine=" + car.Mods.EngineModIndex, "exhaust=" + car.Mods.ExhaustModIndex,
                "tires=" + F(car.Wheels[0].TireHealth) + "," + F(car.Wheels[1].TireHealth), "door=" + car.Doors[1].Index,
                "sharedHandling=" + shared + "->" + F(other.HandlingData.TopSpeed), "plate=" + car.LicensePlate);
        }

        [ConsoleCommand]
        static void Blips()
        {
            var ped = new Ped(new Model("s_m_y_cop_01"), new Vector3(9, 9, 9), 0f);
            var blip = new Blip(new Vector3(50, 60, 70));
            var attached = new Blip(ped);
            blip.Alpha = 0.5f;
            blip.Sprite = (BlipSprite)161;
            blip.Color = Color.Yellow;
            bool listed = World.GetAllBlips().Contains(blip) && World.GetAllBlips().Contains(attached);
            // ToArgb is printed as eight hex digits, so Color.Yellow reads FFFFFF00.
            string seen = "alpha=" + F(blip.Alpha) + " sprite=" + (int)blip.Sprite + " color=" + blip.Color.ToArgb().ToString("X8") +
                " at=" + V(blip.Position) + " entity=" + (attached.Entity == ped);
            // Deleted only after its values are read; deleted= in the log then checks that IsValid
            // has turned false.
            blip.Delete();
            var camera = new Camera(false) { FOV = 70f, Rotation = new Rotator(10, 20, 30) };
            camera.Active = true;
            // Yaw is logged after the heading is set, and again after Face turns the camera toward
            // (10, 0, 0).
            camera.Heading = 90;
            string cam = F(camera.FOV) + "/" + camera.Active + "/" + camera.IsValid() + "/" + F(camera.Rotation.Yaw);
            camera.Face(new Vector3(10, 0, 0));
            cam += "," + F(camera.Rotation.Yaw);
            camera.Delete();
            // Position (0, 3, 4) lies 5 from the origin, so fire= prints 5.
            var fire = new Fire { Position = new Vector3(0, 3, 4) };
            var group = new Group(ped);
            bool groupValid = group.IsValid();
            group.Delete();
            var gang = new RelationshipGroup("TEST_GANG");
            ped.RelationshipGroup = gang;
            gang.SetRelationshipWith(RelationshipGroup.Cop, Relationship.Hate);
            // Read back through the native and cast to Relationship, so the log shows its name.
            int relation = NativeFunction.CallByName<int>("GET_RELATIONSHIP_BETWEEN_GROUPS", gang.Hash, RelationshipGroup.Cop.Hash);
            Log("blips", seen, "listed=" + listed, "deleted=" + !blip.IsValid(),
                "attached=" + attached.IsValid(), "camera=" + cam + "->" + camera.IsValid(), "fire=" + F(fire.DistanceTo(Vector3.Zero)),
                "group=" + groupValid + "->" + group.IsValid(), "relationship=" + (ped.RelationshipGroup == gang) + "/" + (Relationship)relation);
        }

        [ConsoleCommand]
        static void WorldJob()
        {
            World.TeleportLocalPlayer(new Vector3(300, 400, 50), false);
            // near is 10 from the search point, inside the radius of 20; far is hundreds away,
            // outside it.
            var near = new Vehicle("bus", new Vector3(300, 410, 50), 0f);
            var far = new Vehicle("bus", new Vector3(1000, 1000, 50), 0f);
            Entity[] around = World.GetEntities(new Vector3(300, 400, 50), 20f, GetEntitiesFlags.ConsiderCars);
            // The null entry sits between the two candidates, and closest must still come out as
            // near.
            Entity closest = World.GetClosestEntity(new Entity[] { far, null, near }, new Vector3(300, 400, 50));
            // Time is frozen first, so the date read back at the end hasn't moved since it was
            // set.
            World.IsTimeOfDayFrozen = true;
            World.DateTime = new DateTime(2024, 2, 29, 6, 15, 0);
            var camera = new Camera(false) { Position = new Vector3(1, 2, 3), Rotation = new Rotator(0, 0, 90), FOV = 90 };
            // Traces from the middle of the screen as seen by the camera built here; the line cast
            // below runs 10 units along that direction.
            World.ConvertScreenPositionToTrace(camera, new Vector2(Game.Resolution.Width / 2f, Game.Resolution.Height / 2f), out Vector3 start, out Vector3 direction);
            HitResult hit = World.TraceLine(start, start + direction * 10f, TraceFlags.IntersectEverything);
            Log("world", "player=" + V(Game.LocalPlayer.Character.Position), "around=" + (around.Contains(near) && !around.Contains(far)),
                "closest=" + (closest == near), "frozen=" + World.IsTimeOfDayFrozen, "trace=" + V(start) + ">" + V(direction),
                "hit=" + hit.Hit, "date=" + World.DateTime.ToString("yyyy-MM-dd'T'HH:mm", CultureInfo.InvariantCulture));
        }

        [ConsoleCommand]
        static void GameState()
        {
            Game.DisplayNotification("note");
            Game.DisplaySubtitle("subtitle");
            Game.DisplayHelp("help");
            Game.MaxWantedLevel = 3;
            Game.IsMissionActive = true;
            Game.IsPaused = true;
            // Read while paused, so the log shows the state both during the pause and after it is
            // lifted.
            bool paused = Game.IsPaused;
            Game.IsPaused = false;
            // 42 is written at this index's address and read back below through a fresh lookup of
            // the same index.
            IntPtr global = Game.GetScriptGlobalVariableAddress(1234);
            Marshal.WriteInt32(global, 42);
            Texture texture = Game.CreateTextureFromFile("Plugins/TestPlugin/icon.png");
            Game.Console.Print("state: printed on the console");
            Log("state", "wanted=" + Game.MaxWantedLevel, "mission=" + Game.IsMissionActive, "paused=" + paused + "->" + Game.IsPaused,
                "player=" + (Game.LocalPlayer.Character.Handle.Value == NativeFunction.CallByName<uint>("PLAYER_PED_ID")),
                "resolution=" + Game.Resolution.Width + "x" + Game.Resolution.Height, "fadedIn=" + Game.IsScreenFadedIn,
                "loading=" + Game.IsLoading, "time=" + (Game.GameTime > 0 && Game.FrameTime > 0 && Game.TickCount > 0),
                "global=" + Marshal.ReadInt32(Game.GetScriptGlobalVariableAddress(1234)), "texture=" + texture.Size.Width + "x" + texture.Size.Height);
        }

        [ConsoleCommand]
        static void Keyboard()
        {
            int f5 = 0, f5Now = 0;
            bool combo = false, mouse = false;
            string pressed = "", released = "";
            Log("keys", "ready");
            var watch = Stopwatch.StartNew();
            // Checks once a frame, until A is let go after being pressed or 5 seconds have passed.
            while (watch.ElapsedMilliseconds < 5000 && released == "")
            {
                GameFiber.Yield();
                if (Game.IsKeyDown(Keys.F5)) f5++;
                if (Game.IsKeyDownRightNow(Keys.F5)) f5Now++;
                var state = Game.GetKeyboardState();
                if (state.IsDown(Keys.A))
                {
                    // combo is true only when both checks see Ctrl down and the per-frame check
                    // sees A down.
                    combo = state.IsControlDown && Game.IsControlKeyDownRightNow && Game.IsKeyDown(Keys.A);
                    mouse = Game.GetMouseState().IsLeftButtonDown;
                    pressed = string.Join(",", state.PressedKeys);
                }
                else if (pressed != "") released = string.Join(",", state.ReleasedKeys);
            }
            Log("keys", "F5down=" + f5, "F5now=" + f5Now, "ctrlA=" + combo, "mouse=" + mouse, "pressed=" + pressed, "released=" + released);
        }

        static int s_frames, s_raw, s_failing;
        static bool s_rawFirst = true, s_graphics;

        static void Raw(object sender, GraphicsEventArgs e) { s_raw++; }
        static void Frame(object sender, GraphicsEventArgs e)
        {
            // s_rawFirst stays true only while RawFrameRender has run more times than FrameRender
            // when a frame starts: on the first frame s_raw is 1 and s_frames is 0, so it holds.
            if (s_raw <= s_frames) s_rawFirst = false;
            s_frames++;
            // Set before the drawing calls, which would throw on a null Graphics.
            s_graphics = e.Graphics != null;
            e.Graphics.DrawRectangle(new RectangleF(10, 10, 100, 50), Color.Red);
            e.Graphics.DrawText("text", "Arial", 20f, new PointF(5, 5), Color.White);
            e.Graphics.DrawLine(new Vector2(0, 0), new Vector2(100, 100), Color.Blue);
            Rage.Debug.DrawLine(Vector3.Zero, new Vector3(1, 1, 1), Color.Green);
        }
        /// <summary>
        /// Throws every time, so s_failing counts how often it is still called after throwing.
        /// </summary>
        static void Failing(object sender, GraphicsEventArgs e) { s_failing++; throw new InvalidOperationException("drawing fails"); }

        [ConsoleCommand]
        static void Drawing()
        {
            Game.RawFrameRender += Raw;
            Game.FrameRender += Frame;
            Game.FrameRender += Failing;
            // Ten yields, while the log asks for only nine frames, which leaves room for one to be
            // missed.
            for (int i = 0; i < 10; i++) GameFiber.Yield();
            Game.FrameRender -= Frame;
            Game.RawFrameRender -= Raw;
            Log("drawing", "frames>=9=" + (s_frames >= 9), "rawFirst=" + s_rawFirst, "graphics=" + s_graphics, "failingCalls=" + s_failing);
        }

        [ConsoleCommand]
        static void Math()
        {
            var r = new Rotator(10, 20, 30);
            Rotator back = r.ToQuaternion().ToRotation();
            Vector3 forward = new Rotator(0, 0, 90).ToQuaternion().Rotate(new Vector3(0, 1, 0));
            // (1,2,3) and (4,6,3) differ by 3 and 4, so distance= prints 5.
            Log("math", "distance=" + F(Vector3.Distance(new Vector3(1, 2, 3), new Vector3(4, 6, 3))),
                "rotator=" + F(back.Pitch) + "," + F(back.Roll) + "," + F(back.Yaw), "forward=" + V(forward),
                "heading=" + F(MathHelper.NormalizeHeading(-90)), "direction=" + V(MathHelper.ConvertHeadingToDirection(180)),
                "normalized=" + new Rotator(190, -180, 540).ToNormalized(), "text=" + new Vector3(1.5f, -2, 0));
        }

        [ConsoleCommand]
        static void Assets()
        {
            // Each asset is made from its name by implicit conversion and is loaded before it is
            // read.
            AnimationDictionary dictionary = "missfbi3_party";
            AnimationSet set = "move_m@drunk@verydrunk";
            WeaponAsset pistol = "weapon_pistol";
            Model adder = "adder";
            adder.LoadAndWait();
            dictionary.LoadAndWait();
            set.LoadAndWait();
            pistol.LoadAndWait();
            // The weapon's hash is checked against the hash of its name in capitals.
            Log("assets", "dictionary=" + (string)dictionary, "set=" + set.Name + "/" + set.IsLoaded, "weapon=" + pistol + "/" + (pistol.Hash == Game.GetHashKey("WEAPON_PISTOL")) + "/" + pistol.IsLoaded,
                "model=" + adder.Name + "/" + adder.IsLoaded + "/" + adder.IsVehicle + "/" + adder.IsPed, "cop=" + new Model("s_m_y_cop_01").Name);
        }

        [ConsoleCommand]
        static void Fibers()
        {
            var watch = Stopwatch.StartNew();
            // Sleeps and waits here are checked against 95 ms rather than 100 ms, to allow for
            // timer slack.
            GameFiber.Sleep(100);
            long slept = watch.ElapsedMilliseconds;
            bool woke = false;
            // woke turns true only after Hibernate returns, so it stays false until Wake is
            // called.
            GameFiber sleeper = GameFiber.StartNew(() => { GameFiber.Hibernate(); woke = true; }, "sleeper");
            GameFiber.Sleep(50);
            bool hibernating = sleeper.IsHibernating && !woke;
            sleeper.Wake();
            // Waits up to a second for the woken fiber to run.
            GameFiber.SleepUntil(() => woke, 1000);
            int runs = 0;
            // runs counts how often the action ran within 100 ms, and the log expects at least 3.
            GameFiber.ExecuteFor(() => runs++, 100);
            GameFiber loop = GameFiber.StartNew(() => { while (true) GameFiber.Yield(); }, "loop");
            GameFiber.Yield();
            // alive is read before Abort, and IsAlive is read again after a 50 ms wait.
            bool alive = loop.IsAlive;
            loop.Abort();
            GameFiber.Sleep(50);
            watch.Restart();
            // The condition never turns false, so this returns only when the 100 ms timeout runs
            // out.
            GameFiber.SleepWhile(() => true, 100);
            Log("fibers", "slept>=95=" + (slept >= 95), "hibernated=" + hibernating, "woke=" + woke, "executeFor>=3=" + (runs >= 3),
                "aborted=" + alive + "->" + loop.IsAlive, "sleepWhile>=95=" + (watch.ElapsedMilliseconds >= 95));
        }

        [ConsoleCommand]
        static void Unload() { Entry.s_unload = true; GameFiber.Sleep(200); }

        [ConsoleCommand]
        static void AfterUnload() => Log("unload", "after helperAlive=" + Entry.s_helper.IsAlive);

        [ConsoleCommand]
        static void Paths()
        {
            // These are Windows-style paths in mixed case; on this file system they resolve only
            // after the rewrite passes each one through PathShim.Fix.
            string settings = File.ReadAllText(@"Plugins\TestPlugin\Settings.INI").Trim();
            File.WriteAllText(@"plugins\testplugin\Out.txt", "written");
            File.Copy(@"PLUGINS\TestPlugin\settings.ini", @"Plugins\TESTPLUGIN\Copy.ini", true);
            string viaReader;
            using (var reader = new StreamReader(@"Plugins\TestPlugin\SETTINGS.ini")) viaReader = reader.ReadLine();
            // LoadFrom must give back the same assembly that the plugin already references.
            Assembly lib = Assembly.LoadFrom(@"Plugins\TestLib.dll");
            Log("paths", "settings=" + settings, "reader=" + viaReader, "copied=" + File.Exists("Plugins/TestPlugin/Copy.ini"),
                "loadFrom=" + (lib == typeof(TestLib.Shared).Assembly), "far=" + FarBranch(true, @"Plugins\TestPlugin\Settings.ini"),
                "json=" + Newtonsoft.Json.Serialization.JsonTypeReflector.DynamicCodeGeneration);
        }

        // A short branch over a path call: the call's rewrite pushes the branch target out of a short branch's reach.
        internal static int FarBranch(bool read, string path)
        {
            int n = 0;
            // With read false, n stays 0; otherwise n is nine times the file's length, so a
            // five-character file gives 45.
            if (read)
            {
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
                n += File.ReadAllText(path).Length;
            }
            return n;
        }

        // Never called: the rewrite's rule cases. Only the first call takes a path.
        internal static void Xml(string path, string xml, Stream stream)
        {
            // Only this call's string names a file; the other calls take text or a stream.
            new System.Xml.XmlDocument().Load(path);
            new System.Xml.XmlDocument().LoadXml(xml);
            new System.Xml.XmlDocument().CreateXmlDeclaration("1.0", null, null);
            System.Xml.Linq.XDocument.Parse(xml);
            new System.Xml.XmlTextReader(xml, System.Xml.XmlNodeType.Element, null).Read();
            new StreamReader(stream).ReadToEnd();
        }

        [ConsoleCommand]
        static void Version()
        {
            // Looks up the host exe in the working folder and logs both its file version and its
            // assembly version.
            var file = FileVersionInfo.GetVersionInfo(Path.GetFullPath("RAGEPluginHook.exe"));
            Log("version", "file=" + file.FileVersion, "assembly=" + AssemblyName.GetAssemblyName(Path.GetFullPath("RAGEPluginHook.exe")).Version);
        }

        [ConsoleCommand]
        static void References()
        {
            // First throws unless the plugin references PresentationCore, which the Wpf method
            // below provides.
            AssemblyName wpf = typeof(Commands).Assembly.GetReferencedAssemblies().First(n => n.Name == "PresentationCore");
            Assembly presentation = Assembly.Load(wpf);
            // BitConverter prints the token as hex bytes separated by dashes.
            Log("presentation", "token=" + BitConverter.ToString(wpf.GetPublicKeyToken()), "loaded=" + presentation.GetName().Name, "version=" + presentation.GetName().Version);
            // host= logs the name of the folder that Game's assembly was loaded from.
            Log("references", "lib=" + TestLib.Shared.Hello("plugin"), "host=" + Path.GetFileName(Path.GetDirectoryName(typeof(Game).Assembly.Location)),
                "cecil=" + typeof(Mono.Cecil.AssemblyDefinition).Assembly.GetName().Name);
        }

        // Never called: it only gives the plugin its PresentationCore reference, as WPF-using plugins have.
        static object Wpf() => System.Windows.Media.Colors.Red;
    }
}

namespace Newtonsoft.Json.Serialization
{
    // Json.NET's switch between emitted and reflected code, as a plugin that merges Json.NET in carries it.
    internal static class JsonTypeReflector
    {
        /// <summary>
        /// As compiled this returns true; PatcherTests expects the rewrite to leave only a return
        /// of false, and Paths logs whichever value the loaded plugin sees.
        /// </summary>
        public static bool DynamicCodeGeneration
        {
            get
            {
                // The try/catch gives the getter an exception handler, which the rewrite has to
                // drop along with the body.
                try { return true; }
                catch { return true; }
            }
        }
    }
}
