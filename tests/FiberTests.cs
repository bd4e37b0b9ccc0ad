// Game fibers' rules, driven as the host's tick drives them: sleeping, hibernating, aborting, failing, and which
// plugin a fiber and what it makes belong to.
using System;
using Rage;
using Xunit;

namespace RagePluginHook.Tests
{
    /// <summary>
    /// This xUnit collection keeps these tests from running in parallel with each other. They share
    /// Host.LoadingPlugin and the log that InProcess.TakeLog drains.
    /// </summary>
    [Collection("in-process")]
    public sealed class FiberTests
    {
        /// <summary>
        /// Wraps the body in a new GameFiber and starts it. The body does not run until the first
        /// Resume, which is why the self-aborting lambda can read self.
        /// </summary>
        private static GameFiber Started(Action body)
        {
            var fiber = new GameFiber(() => body());
            fiber.Start();
            return fiber;
        }

        [Fact]
        public void Sleep_KeepsTheFiberWaitingUntilItsTime()
        {
            bool woke = false;
            GameFiber fiber = Started(() => { GameFiber.Sleep(500); woke = true; });
            // The first Resume runs the body up to Sleep(500), which hands control back with a
            // wake time no later than now + 500.
            fiber.Resume();
            long now = Rage.Environment.TickCount64Ms();
            Assert.True(fiber.IsSleeping && !fiber.Ready(now) && fiber.Ready(now + 500));
            Assert.False(woke);
            fiber.Resume();
            Assert.True(woke && !fiber.IsAlive);
            fiber.Resume(); // a finished fiber's resume returns at once
        }

        [Fact]
        public void Hibernate_WaitsForWake()
        {
            bool woke = false;
            GameFiber fiber = Started(() => { GameFiber.Hibernate(); woke = true; });
            fiber.Resume();
            // Unlike Sleep, Hibernate sets no wake time: even 100000 ms ahead the fiber is not
            // ready until Wake is called.
            Assert.True(fiber.IsHibernating && !fiber.Ready(Rage.Environment.TickCount64Ms() + 100000));
            fiber.Wake();
            Assert.True(fiber.Ready(Rage.Environment.TickCount64Ms()));
            fiber.Resume();
            Assert.True(woke);
        }

        [Fact]
        public void Abort_UnwindsAtTheNextResumeOrAtOnceOnItsOwnFiber()
        {
            bool after = false, unwound = false;
            GameFiber sleeping = Started(() => { try { GameFiber.Sleep(100000); after = true; } finally { unwound = true; } });
            sleeping.Resume();
            // Abort makes a sleeping fiber ready at once. The next Resume unwinds it, running the
            // finally block but not the code after Sleep.
            sleeping.Abort();
            Assert.True(sleeping.Ready(Rage.Environment.TickCount64Ms()));
            sleeping.Resume();
            Assert.True(unwound && !after && !sleeping.IsAlive);

            bool ran = false;
            GameFiber early = Started(() => ran = true);
            // Aborted before its first Resume, the fiber never runs its body.
            early.Abort();
            early.Resume();
            Assert.False(ran || early.IsAlive);

            GameFiber self = null;
            // A fiber that aborts itself stops at that call, and the empty log shows this is not
            // reported as a crash.
            self = Started(() => { self.Abort(); ran = true; });
            InProcess.TakeLog();
            self.Resume();
            Assert.False(ran || self.IsAlive);
            Assert.Equal("", InProcess.TakeLog());
        }

        [Fact]
        public void Failure_EndsTheFiberAndIsLogged()
        {
            InProcess.TakeLog();
            GameFiber fiber = new GameFiber(() => throw new InvalidOperationException("fiber fails"), "failing");
            fiber.Start();
            fiber.Resume();
            Assert.False(fiber.IsAlive);
            Assert.Contains("[?] fiber \"failing\" crashed: System.InvalidOperationException: fiber fails", InProcess.TakeLog());
        }

        [Fact]
        public void OffAFiber_WaitingIsRefused()
        {
            // The test thread is not a fiber, so the waiting calls throw instead of blocking.
            Assert.False(GameFiber.CanSleepNow);
            Assert.Throws<InvalidOperationException>(() => GameFiber.Sleep(1));
            Assert.Throws<InvalidOperationException>(() => GameFiber.Yield());
        }

        [Fact]
        public void Ownership_FibersAndEntitiesBelongToTheLoadingPlugin()
        {
            Host.Plugin plugin = InProcess.Plugin("Owner");
            // LoadingPlugin is set only while entry is constructed and is cleared in finally.
            // Ownership is therefore taken at construction, not at Start or Resume.
            Host.LoadingPlugin = plugin;
            GameFiber entry, nested = null;
            var made = new Probe(6);
            try { entry = new GameFiber(() => { nested = GameFiber.StartNew(() => { }); Host.TrackCreated(made); Game.LogTrivial("owned"); }); }
            finally { Host.LoadingPlugin = null; }
            // stray is created with no loading plugin, so neither it nor its Probe(7) belongs to
            // Owner.
            GameFiber stray = Started(() => Host.TrackCreated(new Probe(7)));
            entry.Start();
            InProcess.TakeLog();
            entry.Resume();
            stray.Resume();
            nested.Resume();

            Assert.Same(plugin, entry.m_plugin);
            Assert.Same(plugin, nested.m_plugin);
            Assert.Null(stray.m_plugin);
            // Only the Probe tracked inside entry is in plugin.Created, and the line entry logged
            // carries the plugin's name.
            Assert.Equal(new Entity[] { made }, plugin.Created);
            Assert.Contains("] [Owner] owned", InProcess.TakeLog());
        }
    }
}
