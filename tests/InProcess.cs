// What the in-process tests share: the host's log in a file of their own, calls of private members, the game world
// registered as the start program registers it, the natives that code calls, and an entity whose dismissal can be seen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Rage;
using Xunit;

namespace RagePluginHook.Tests
{
    /// <summary>The in-process tests share the host's static state, so they run one at a time.</summary>
    [CollectionDefinition("in-process")]
    public sealed class InProcessCollection { }

    internal static class InProcess
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        private static readonly string s_log = Path.GetTempFileName();
        private static readonly Lazy<bool> s_world = new Lazy<bool>(() => { GTA.Native.GameWorld.Register(); return true; });

        static InProcess() => typeof(Host).GetField("s_logPath", Any).SetValue(null, s_log);

        /// <summary>What the host logged since the last call.</summary>
        internal static string TakeLog()
        {
            string text = File.ReadAllText(s_log);
            File.WriteAllText(s_log, "");
            return text;
        }

        /// <summary>Calls a private static member of the host's code.</summary>
        internal static object Call(Type type, string name, params object[] args)
        {
            try { return type.GetMethod(name, Any).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Natives answered by the game world stand-in, registered as the start program does.</summary>
        internal static void World() => _ = s_world.Value;

        private unsafe delegate void Handler(ulong hash, ulong* args, int count, ulong* results);
        private static Handler s_answer;
        private static List<(ulong Hash, ulong[] Args)> s_calls;

        /// <summary>The natives the action calls, each by its hash with its arguments, still answered by the game world.</summary>
        internal static List<(ulong Hash, ulong[] Args)> Natives(Action action)
        {
            World();
            Type world = typeof(GTA.Native.GameWorld);
            s_answer = s_answer ?? (Handler)Delegate.CreateDelegate(typeof(Handler), world.GetMethod("Call", Any));
            MethodInfo register = world.GetMethod("shv_set_handler", Any);
            Delegate recorder = Delegate.CreateDelegate(world.GetNestedType("Handler", Any), typeof(InProcess).GetMethod(nameof(Record), Any));
            s_calls = new List<(ulong, ulong[])>();
            register.Invoke(null, new object[] { recorder });
            try { action(); }
            finally { register.Invoke(null, new[] { world.GetField("s_handler", Any).GetValue(null) }); }
            GC.KeepAlive(recorder);
            return s_calls;
        }

        private static unsafe void Record(ulong hash, ulong* args, int count, ulong* results)
        {
            var copy = new ulong[count];
            for (int i = 0; i < count; i++) copy[i] = args[i];
            s_calls.Add((hash, copy));
            s_answer(hash, args, count, results);
        }

        internal static Host.Plugin Plugin(string name, string exit = null) =>
            new Host.Plugin { Name = name, Assembly = typeof(InProcess).Assembly, Exit = exit == null ? null : typeof(Exits).GetMethod(exit, Any) };

        /// <summary>Runs the fiber until it ends or <paramref name="ms"/> pass, resuming it whenever the scheduler would.</summary>
        internal static void Drive(GameFiber fiber, int ms = 3000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (fiber.IsAlive && watch.ElapsedMilliseconds < ms)
                if (fiber.Ready(Rage.Environment.TickCount64Ms())) fiber.Resume();
                else System.Threading.Thread.Sleep(1);
        }
    }

    /// <summary>Exit points of the plugins the tests make: each records how it was called.</summary>
    internal static class Exits
    {
        internal static string Calls = "";
        private static void Record(bool terminating) => Calls += "exit(" + terminating + ")";
        private static void Throw(bool terminating) => throw new InvalidOperationException("exit fails");
    }

    /// <summary>A plugin-made entity whose validity is set and whose dismissals are counted.</summary>
    internal sealed class Probe : Rage.Object
    {
        internal bool Valid = true, Fails;
        internal int Dismissed;
        internal Probe(uint handle) : base(new PoolHandle(handle)) { }
        public override bool IsValid() => Valid;
        public override void Dismiss() { if (Fails) throw new InvalidOperationException("dismiss fails"); Dismissed++; }
    }
}
