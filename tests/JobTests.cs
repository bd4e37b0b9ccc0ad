// One test a job: the start program (GTA5.exe) runs the host on a game folder of the test's own with the test plugins,
// the console script calls the test plugin's commands, and each test reads the log lines its job wrote.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RagePluginHook.Tests
{
    /// <summary>
    /// xUnit builds one Game for the whole class, so the game runs once and every test reads the
    /// same log.
    /// </summary>
    public sealed class JobTests : IClassFixture<JobTests.Game>
    {
        public sealed class Game : IDisposable
        {
            internal readonly GameFolder Folder = new GameFolder();
            internal readonly string Log;

            public Game()
            {
                // The script's commands are separated by ';'. For each output line, the callback
                // returns text to feed the host: the key lines once an [RPH] line says "keys:
                // ready", and null otherwise.
                Folder.Run("Stamp a; wait 300; Stamp b; Typed 5 2.5 true clear; Nope; Natives; Entities; Tasks; VehicleParts; Blips; " +
                           "WorldJob; GameState; Keyboard; Drawing; Math; Assets; Fibers; Paths; Version; References; Unload; AfterUnload",
                           1200, "unload: after", line => line.StartsWith("[RPH]") && line.Contains("keys: ready") ? "F5\nF5\n\nControlKey A LButton\n\n" : null);
                // The log is kept in a field because every test reads it after Run has finished.
                Log = Folder.Log;
            }

            public void Dispose() => Folder.Dispose();
        }

        private readonly Game m_game;
        /// <summary>
        /// xUnit passes the shared Game to each test instance.
        /// </summary>
        public JobTests(Game game) => m_game = game;

        /// <summary>What the plugin last logged for an area ("area: ..."), or the whole log when it didn't.</summary>
        private string Line(string area)
        {
            // RightToLeft makes this the last matching line. '.' stops at the end of the line, so
            // group 1 holds only the rest of that line, e.g. "slept>=95=True ...".
            Match match = Regex.Match(m_game.Log, @"\] " + area + ": (.*)", RegexOptions.RightToLeft);
            // When nothing matches, the returned text holds the whole log and output, so a failed
            // Assert.Equal shows them.
            return match.Success ? match.Groups[1].Value : "no '" + area + "' line in:\n" + m_game.Log + "\n" + m_game.Folder.Out;
        }

        /// <summary>
        /// A failed check prints the log and the program's output with the missing text.
        /// </summary>
        private void Logged(string text) => Assert.True(m_game.Log.Contains(text), "'" + text + "' isn't in the log:\n" + m_game.Log + m_game.Folder.Out);

        [Fact]
        public void Start_WaitsForTheGameThenLoadsPlugins()
        {
            Assert.StartsWith("RagePluginHook API (GTA V Port) ", m_game.Log);
            // A lower bound of 1 fails both when the line is missing (IndexOf gives -1) and when
            // it is first. The upper bound puts it before TestPlugin loads.
            Assert.InRange(m_game.Log.IndexOf("The game has loaded: starting plugins."), 1, m_game.Log.IndexOf("Loading TestPlugin"));
            Assert.Equal("frame>=60=True fiber=True", Line("start"));
            // Each log line is also the game's subtitle, which the stand-in prints as it is.
            Assert.Contains("The game has loaded: starting plugins.", m_game.Folder.Out.Split('\n'));
        }

        [Fact]
        public void PluginLoading_FindsPluginsAndTellsTheOtherFiles()
        {
            Logged("Loading TestPlugin (TestPlugin.dll) by tests: entry TestPlugin.Entry.Start");
            Logged("Loading TestLib (TestLib.dll) by unknown: entry EntryPoint.Main");
            Logged("[TestLib] lib: entry on a fiber True");
            Logged("PluginsLib.dll: a library (no [Plugin] attribute or EntryPoint.Main), loaded on demand.");
            Logged("NativeLib.dll: Windows machine code (a C++/CLI assembly)");
        }

        [Fact]
        public void References_ResolveTheHostTheEmbeddedAndThePluginsFolder() =>
            Assert.Equal("lib=hello plugin host=scripts cecil=Mono.Cecil", Line("references"));

        [Fact]
        public void PresentationCore_ReferenceIsServedByTheEmbeddedStandIn() =>
            Assert.Equal("token=31-BF-38-56-AD-36-4E-35 loaded=PresentationCore version=4.0.0.0", Line("presentation"));

        [Fact]
        public void PathAdaptation_WindowsPathsReachTheFiles()
        {
            Assert.Equal("settings=value=7 reader=value=7 copied=True loadFrom=True far=72 json=False", Line("paths"));
            Assert.Equal("written", File.ReadAllText(Path.Combine(m_game.Folder.Dir, "Plugins/TestPlugin/Out.txt")));
            Assert.True(File.Exists(Path.Combine(m_game.Folder.Dir, "Plugins/TestPlugin.dll.rph")));
            // The '.' before "s files" matches the apostrophe in "device's".
            Assert.Matches(@"TestPlugin.dll: \d+ file path call\(s\) adapted to this device.s files.", m_game.Log);
        }

        [Fact]
        public void VersionStandIn_ReplacesTheLauncherAndKeepsIt()
        {
            Assert.Equal("file=1.98 assembly=1.98.0.0", Line("version"));
            // The original launcher is kept next to it under the ".windows" name, byte for byte.
            Assert.Equal(GameFolder.Launcher, File.ReadAllText(Path.Combine(m_game.Folder.Dir, "RAGEPluginHook.exe.windows")));
        }

        [Fact]
        public void Fibers_SleepHibernateWakeExecuteAbort() =>
            Assert.Equal("slept>=95=True hibernated=True woke=True executeFor>=3=True aborted=True->False sleepWhile>=95=True", Line("fibers"));

        [Fact]
        public void Unloading_RunsTheExitPointAndStopsThePluginsFibers()
        {
            Logged("[TestPlugin] unload: exit terminating=False created=True helperAlive=True");
            // Exactly one "unload: exit" line means the exit ran once, even though the game's stop
            // unloads again later.
            Assert.Single(Regex.Matches(m_game.Log, "unload: exit"));
            Assert.DoesNotContain("went on after UnloadActivePlugin", m_game.Log);
            Logged("Unloaded TestPlugin.");
            Logged("[TestPlugin] unload: helper fiber ended");
            // The lib's exit must come after "unload: after". If the line were missing, IndexOf
            // would give -1 and fall below the range.
            Assert.Equal("after helperAlive=False", Line("unload"));
            // The game's stop unloads the plugins still loaded.
            Assert.InRange(m_game.Log.IndexOf("lib: exit terminating=True"), m_game.Log.IndexOf("unload: after"), int.MaxValue);
        }

        [Fact]
        public void ConsoleScript_WaitsAndPassesTypedArguments()
        {
            // The numbers after "stamp: a" and "stamp: b" are the two stamps. "wait 300" lies
            // between them, so the gap must be at least 300 ms.
            long[] stamps = Regex.Matches(m_game.Log, @"stamp: \w (\d+)").Cast<Match>().Select(m => long.Parse(m.Groups[1].Value)).ToArray();
            Assert.InRange(stamps[1] - stamps[0], 300, 2000);
            // "Typed 5 2.5 true clear" arrives as typed values. The parameter left out prints
            // "default".
            Assert.Equal("5 2.5 True Clear default", Line("console"));
            Logged("Console: no command named Nope.");
        }

        [Fact]
        public void Natives_ByNameHashAndDynamicWithRefAndOut() =>
            Assert.Equal("byName=150 byHash=150 dynamic=160 camel=160 result=160/True out=3,7 pointers=3,7 pointer=3 plate=RPH 123", Line("natives"));

        [Fact]
        public void Entities_SpawnFindAndDelete() =>
            Assert.Equal("model=ADDER/A_M_Y_SKATER_01 isVehicle=True at=5,6,7 heading=45/90 health=150 valid=True/True->False/False " +
                         "found=True listed=True player=True created=True", Line("entities"));

        [Fact]
        public void Tasks_AreGivenAndTracked() =>
            Assert.Equal("TASK_PAUSE TASK_ENTER_VEHICLE status=Preparing active=True anim=amb@world_human_smoking@male@male_a@base/base ped=True", Line("tasks"));

        [Fact]
        public void VehicleParts_ModsWheelsDoorsHandling() =>
            Assert.Equal("engine=2 exhaust=1 tires=0,1000 door=1 sharedHandling=61->0 plate=PLATE", Line("vehicle"));

        [Fact]
        public void BlipsCamerasFiresGroupsRelationships() =>
            Assert.Equal("alpha=0.498 sprite=161 color=FFFFFF00 at=50,60,70 entity=True listed=True deleted=True attached=True " +
                         "camera=70/True/True/90,270->False fire=5 group=True->False " +
                         "relationship=True/Hate", Line("blips"));

        [Fact]
        public void World_PositionsLookupsTracesAndTime() =>
            Assert.Equal("player=300,400,50 around=True closest=True frozen=True trace=1,2,3>-1,0,0 hit=False date=2024-02-29T06:15", Line("world"));

        [Fact]
        public void GameState_AndDisplay()
        {
            Assert.Equal("wanted=3 mission=True paused=True->False player=True resolution=1280x720 fadedIn=True loading=False time=True " +
                         "global=42 texture=3x2", Line("state"));
            Logged("] state: printed on the console");
        }

        [Fact]
        public void Keyboard_KeysFedOnStandardInput() =>
            Assert.Equal("F5down=1 F5now=2 ctrlA=True mouse=True pressed=LButton,ControlKey,A released=LButton,ControlKey,A", Line("keys"));

        [Fact]
        public void Drawing_FrameRenderGetsGraphicsEachFrame()
        {
            Assert.Equal("frames>=9=True rawFirst=True graphics=True failingCalls=1", Line("drawing"));
            // The frame handler that throws is logged with its type and method, and drawing goes
            // on, as failingCalls=1 in the line above shows.
            Logged("A frame drawing handler failed (TestPlugin.Commands.Failing): InvalidOperationException: drawing fails");
        }

        [Fact]
        public void Math_VectorsRotationsHeadings() =>
            Assert.Equal("distance=5 rotator=10,20,30 forward=-1,0,0 heading=270 direction=0,-1,0 normalized=Pitch:-170 Roll:180 Yaw:180 " +
                         "text=X:1.5 Y:-2 Z:0", Line("math"));

        [Fact]
        public void Assets_NamesHashesAndLoading() =>
            Assert.Equal("dictionary=missfbi3_party set=move_m@drunk@verydrunk/True weapon=Pistol/True/True model=ADDER/True/True/False cop=S_M_Y_COP_01", Line("assets"));
    }
}
