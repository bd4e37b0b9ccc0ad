// Natives' rules: how arguments are put in their 64-bit slots, how result slots are read, which names reach which
// native, what by-ref arguments get back; and the model names, entity filters and native arguments that rest on them.
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Rage;
using Rage.Native;
using Xunit;

namespace RagePluginHook.Tests
{
    /// <summary>
    /// unsafe allows the fixed pointer into the result slots in Read.
    /// </summary>
    [Collection("in-process")]
    public sealed unsafe class NativeTests
    {
        /// <summary>
        /// Slot returns the 64-bit value that FromObject stores for an argument.
        /// </summary>
        private static long Slot(object value) => NativeArgument.FromObject(value).Value;

        [Fact]
        public void NativeArgument_PutsEachKindInItsSlot()
        {
            // Small integers are widened to 32 bits and stored without sign extension, so -1
            // becomes 0xFFFFFFFF and not -1L.
            Assert.Equal(0xFFFFFFFFL, Slot(-1));
            Assert.Equal(0xFFFFFFFFL, Slot((short)-1));
            // Floats are stored as their 32-bit IEEE pattern (1.5f is 0x3FC00000), and doubles are
            // narrowed to float first.
            Assert.Equal(0x3FC00000L, Slot(1.5f));
            Assert.Equal(0x3FC00000L, Slot(1.5));
            Assert.Equal(1L, Slot(true));
            // A long keeps all 64 bits.
            Assert.Equal(-2L, Slot(-2L));
            Assert.Equal(5L, Slot(WeatherType.Smog + 2));
            Assert.Equal(0L, Slot(null));
            // A Model is stored as its name's hash, whatever the name's case. An entity is stored
            // as its handle (9 here).
            Assert.Equal((long)Game.GetHashKey("adder"), Slot(new Model("ADDER")));
            Assert.Equal(9L, Slot(new Probe(9)));
            var same = new NativeArgument(3);
            // A NativeArgument is passed through as the same object. Types with no slot form throw
            // NotSupportedException.
            Assert.Same(same, NativeArgument.FromObject(same));
            Assert.Throws<NotSupportedException>(() => NativeArgument.FromObject(new Vector3(1, 2, 3)));
            Assert.Throws<NotSupportedException>(() => NativeArgument.FromObject(1m));

            // Strings are copied out as UTF-8 with a terminating zero, so "é" becomes C3 A9 00.
            NativeArgument text = NativeArgument.FromObject("é");
            Assert.True(text.IsString);
            Assert.Equal(new byte[] { 0xC3, 0xA9, 0 }, Enumerable.Range(0, 3).Select(i => Marshal.ReadByte((IntPtr)text.Value, i)));
            // CleanUp may be called twice. Afterwards the argument no longer counts as a string,
            // and a null string never did.
            text.CleanUp();
            text.CleanUp();
            Assert.False(text.IsString);
            Assert.False(NativeArgument.FromObject((string)null).IsString);
        }

        private static object Read(Type type, params ulong[] slots)
        {
            // The slots are pinned so Shv.Convert can read them through a pointer.
            fixed (ulong* result = slots) return Shv.Convert(result, type);
        }

        [Fact]
        public void Results_AreReadFromTheirSlots()
        {
            // A bool reads only the low 32 bits, so a value with just bit 32 set is false.
            Assert.Equal(false, Read(typeof(bool), 0x100000000UL));
            Assert.Equal(-1, Read(typeof(int), 0xFFFFFFFFUL));
            Assert.Equal(1.5f, Read(typeof(float), 0x3FC00000UL));
            // A double is read from a float pattern in the low half, the reverse of how arguments
            // are stored.
            Assert.Equal(1.5, Read(typeof(double), 0x3FC00000UL));
            Assert.Equal(WeatherType.Clear, Read(typeof(WeatherType), 1UL));
            Assert.Equal(new Model("adder"), Read(typeof(Model), Game.GetHashKey("adder")));
            // A Vector3 takes three slots in a row, each holding a float pattern, which gives 1, 2
            // and 3 here.
            var vector = (Vector3)Read(typeof(Vector3), 0x3F800000UL, 0x40000000UL, 0x40400000UL);
            Assert.Equal(new[] { 1f, 2f, 3f }, new[] { vector.X, vector.Y, vector.Z });
            // For strings, slot 0 gives null, and any other value is read as a pointer to ANSI
            // text.
            Assert.Null(Read(typeof(string), 0UL));
            IntPtr text = Marshal.StringToHGlobalAnsi("RPH");
            Assert.Equal("RPH", Read(typeof(string), (ulong)text));
            Marshal.FreeHGlobal(text);
            // void gives null whatever the slot holds. Unsupported result types throw.
            Assert.Null(Read(typeof(void), 1UL));
            Assert.Throws<NotSupportedException>(() => Read(typeof(decimal), 1UL));
            using (var pointer = new NativePointer())
            {
                pointer.SetValue(new Vector3(1, 2, 3));
                Vector3 written = pointer.GetValue<Vector3>();
                Assert.Equal(new[] { 1f, 2f, 3f }, new[] { written.X, written.Y, written.Z });
            }
        }

        [Fact]
        public void Names_ReachTheirNativeInEveryForm()
        {
            const ulong health = 0xEEF059FAD016D209, bays = 0xEA4743874D515F13;
            // Upper and lower snake case, Pascal case, camel case and 'x' plus hex all reach the
            // same hash.
            foreach (string name in new[] { "GET_ENTITY_HEALTH", "get_entity_health", "GetEntityHealth", "getEntityHealth", "xEEF059FAD016D209" })
                Assert.Equal(health, DynamicNatives.Resolve(name));
            Assert.Equal(bays, DynamicNatives.Resolve("ARE_MISSILE_BAYS_DEPLOYED"));
            Assert.Equal(bays, DynamicNatives.Resolve("AreMissileBaysDeployed"));
            // HashOf also accepts a leading underscore and "0x" hex.
            Assert.Equal(health, Shv.HashOf("_GET_ENTITY_HEALTH"));
            Assert.Equal(0x1234UL, Shv.HashOf("0x1234"));
            // An unknown name throws ArgumentException instead of returning a hash.
            Assert.Throws<ArgumentException>(() => DynamicNatives.Resolve("NoSuchNativeAnywhere"));
        }

        [Fact]
        public void DynamicNatives_SpreadVectorsCopyBackAndWrapResults()
        {
            InProcess.World();
            dynamic natives = NativeFunction.Natives;
            uint car = NativeFunction.CallByName<uint>("CREATE_VEHICLE", (uint)GTA.VehicleHash.Bus, 1f, 2f, 3f, 0f, false, false, false);
            // The Vector3 is spread into three float slots, so the native gets its x, y and z.
            natives.SET_ENTITY_COORDS(car, new Vector3(4, 5, 6), false, false, false, false);
            Vector3 at = natives.GET_ENTITY_COORDS<Vector3>(car, true);
            natives.SET_VEHICLE_COLOURS(car, 3, 7);
            int primary = 0, secondary;
            object untyped = null;
            // ref and out get the native's values back. An untyped ref object gets an int.
            natives.GET_VEHICLE_COLOURS(car, ref primary, out secondary);
            natives.GET_VEHICLE_COLOURS(car, ref untyped, out secondary);
            natives.SET_ENTITY_HEALTH(car, 150, 0);
            // The dynamic result compares like a number, tests as true, and prints "150".
            dynamic health = natives.GET_ENTITY_HEALTH(car);
            // One NativeArgument string is passed twice, so it must stay usable until CleanUp.
            NativeArgument plate = "PLATE-TEXT-ABCDEFGHIJ";
            natives.SET_VEHICLE_NUMBER_PLATE_TEXT(car, plate);
            natives.SET_VEHICLE_NUMBER_PLATE_TEXT(car, plate);

            Assert.Equal(new[] { 4f, 5f, 6f }, new[] { at.X, at.Y, at.Z });
            Assert.Equal(new object[] { 3, 7, 3 }, new object[] { primary, secondary, untyped });
            Assert.Equal(150, (int)health);
            Assert.True(health == 150 && health > 100 && health != 151);
            Assert.True(health ? true : false);
            Assert.Equal("150", health.ToString());
            Assert.True(plate.IsString);
            Assert.Equal("PLATE-TEXT-ABCDEFGHIJ", NativeFunction.CallByName("GET_VEHICLE_NUMBER_PLATE_TEXT", typeof(string), car));
            plate.CleanUp();
        }

        [Fact]
        public void ModelNames_FollowTheGamesNaming()
        {
            InProcess.World();
            // Known hashes print their names in upper case.
            Assert.Equal("A_M_Y_SKATER_01", new Model((uint)GTA.PedHash.Skater01AMY).Name);
            Assert.Equal("MP_F_FREEMODE_01", new Model((uint)GTA.PedHash.FreemodeFemale01).Name);
            Assert.Equal("POLICE2", new Model((uint)GTA.VehicleHash.Police2).Name);
            // Unknown hashes print as "0x" and 8 hex digits, and AddName makes a name's hash print
            // as that name in upper case.
            Assert.Equal("0x000000FF", new Model(0xFF).Name);
            Model.AddName("test_added_model");
            Assert.Equal("TEST_ADDED_MODEL", new Model("Test_Added_Model").Name);
        }

        [Fact]
        public void EntityFilters_TakeKindOccupancyAndDistance()
        {
            InProcess.World();
            var ped = new Ped(new Model("a_m_y_skater_01"), new Vector3(0, 0, 0), 0f);
            var car = new Vehicle("bus", new Vector3(10, 0, 0), 0f);
            var bench = new Rage.Object("prop_bench_01a", new Vector3(0, 20, 0));
            // Matches is called through InProcess.Call to test the filter on one entity at a time.
            Func<Entity, GetEntitiesFlags, bool> matches = (e, flags) => (bool)InProcess.Call(typeof(World), "Matches", e, flags);

            // The stand-in's peds aren't human (IS_PED_HUMAN answers 0), and its vehicles' driver seats aren't free.
            Assert.True(matches(ped, GetEntitiesFlags.ConsiderAnimals));
            Assert.False(matches(ped, GetEntitiesFlags.ConsiderHumanPeds | GetEntitiesFlags.ConsiderCars));
            Assert.True(matches(car, GetEntitiesFlags.ConsiderCars | GetEntitiesFlags.ExcludeEmptyVehicles));
            Assert.False(matches(car, GetEntitiesFlags.ConsiderBikes | GetEntitiesFlags.ConsiderProps));
            Assert.False(matches(car, GetEntitiesFlags.ConsiderCars | GetEntitiesFlags.ExcludeVehiclesWithOccupants));
            // The player is on foot, so no vehicle is the player's.
            Assert.False(matches(car, GetEntitiesFlags.ConsiderCars | GetEntitiesFlags.ExcludeNonPlayerVehicles));
            Assert.True(matches(car, GetEntitiesFlags.ConsiderCars | GetEntitiesFlags.ExcludePlayerVehicle));
            Assert.True(matches(bench, GetEntitiesFlags.ConsiderProps));
            Assert.False(matches(bench, GetEntitiesFlags.ConsiderCars | GetEntitiesFlags.ConsiderAnimals));

            // Around the origin with radius 10, the car at 10 is in and the bench at 20 is out.
            Entity[] near = World.GetEntities(Vector3.Zero, 10f, GetEntitiesFlags.ConsiderCars | GetEntitiesFlags.ConsiderProps);
            Assert.Contains(car, near);
            Assert.DoesNotContain(bench, near);
            var gone = new Vehicle("bus", new Vector3(1, 0, 0), 0f);
            gone.Delete();
            // The null and the deleted vehicle are skipped, even though the deleted one is
            // closest, so the car at 10 wins over the bench at 20.
            Assert.Same(car, World.GetClosestEntity(new Entity[] { bench, null, gone, car }, Vector3.Zero));
            foreach (Entity e in new Entity[] { ped, car, bench }) e.Delete();
        }

        /// <summary>
        /// Float reads the first 4 bytes of a slot as a float. On a little-endian machine these are
        /// the low 32 bits, where float arguments are stored.
        /// </summary>
        private static float Float(ulong slot) => BitConverter.ToSingle(BitConverter.GetBytes(slot), 0);

        [Fact]
        public void Members_PassWhatTheyAreGiven()
        {
            InProcess.World();
            var ped = new Ped(new Model("a_m_y_skater_01"), Vector3.Zero, 0f);
            ulong[] cover = { Shv.HashOf("TASK_SEEK_COVER_FROM_POS"), Shv.HashOf("TASK_SEEK_COVER_FROM_PED") };
            var calls = InProcess.Natives(() => { ped.Tasks.TakeCoverFrom(new Vector3(1, 2, 3), 1000, true); ped.Tasks.TakeCoverFrom(ped, 1000, true); });
            // Both TakeCoverFrom overloads pass the trailing true as 1 in the cover native's last
            // slot.
            Assert.Equal(new ulong[] { 1, 1 }, calls.Where(c => cover.Contains(c.Hash)).Select(c => c.Args.Last()));
            // Entering without flags walks to the vehicle: the flags slot stays 0.
            calls = InProcess.Natives(() => ped.Tasks.EnterVehicle(new Vehicle("adder", Vector3.Zero, 0f), 0));
            Assert.Equal(0UL, calls.Single(c => c.Hash == Shv.HashOf("TASK_ENTER_VEHICLE")).Args[5]);
            ped.Delete();

            // A line covers the same pixels whichever way it runs: the span of its rectangles, left, right, top, bottom.
            var graphics = new Rage.Graphics();
            // The resolution turns the rectangles' screen fractions back into pixels.
            Size screen = Game.Resolution;
            Func<Vector2, Vector2, double[]> span = (from, to) =>
            {
                ulong[][] rects = InProcess.Natives(() => graphics.DrawLine(from, to, Color.Red)).Where(c => c.Hash == Shv.HashOf("DRAW_RECT")).Select(c => c.Args).ToArray();
                // DRAW_RECT takes the centre (x, y) and then the size, in screen fractions.
                Func<int, float, double> edge = (axis, side) => Math.Round(side * rects.Min(r => side * Float(r[axis]) - Float(r[axis + 2]) / 2)
                    * (axis == 0 ? screen.Width : screen.Height), 1);
                return new[] { edge(0, 1), edge(0, -1), edge(1, 1), edge(1, -1) };
            };
            // Drawing the line from either end must cover left 99, right 600, top 99 and bottom
            // 600.
            Assert.Equal(new[] { 99.0, 600, 99, 600 }, span(new Vector2(100, 600), new Vector2(600, 100)));
            Assert.Equal(new[] { 99.0, 600, 99, 600 }, span(new Vector2(600, 100), new Vector2(100, 600)));
        }
    }
}
