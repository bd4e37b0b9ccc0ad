// Stand-in for GTA5.exe with ScriptHookVDotNet in it: registers the game world, loads the scripts in <game>/scripts,
// ticks them once a frame until stopped, then aborts them. Keys named on a line of standard input are held down
// for one frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Native;

namespace Start
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int frames = args.Length > 0 ? int.Parse(args[0]) : -1;
            bool stop = false;
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };
            // Mono raises CancelKeyPress only on a terminal, so Ctrl+C's SIGINT is also awaited through Mono.Posix.
            try
            {
                const string posix = ", Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";
                Type signum = Type.GetType("Mono.Unix.Native.Signum" + posix, true);
                var sigint = (WaitHandle)Activator.CreateInstance(Type.GetType("Mono.Unix.UnixSignal" + posix, true), Enum.Parse(signum, "SIGINT"));
                new Thread(() => { sigint.WaitOne(); stop = true; }) { IsBackground = true }.Start();
            }
            catch (Exception) { }
            GameWorld.Register();

            var scripts = new List<Script>();
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts");
            foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.dll") : new string[0])
            {
                Type[] types;
                try { types = Assembly.LoadFrom(file).GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                catch (Exception e) { Console.Error.WriteLine("Couldn't load " + file + ": " + e.Message); continue; }
                foreach (Type type in types.Where(t => t.IsClass && !t.IsAbstract && typeof(Script).IsAssignableFrom(t)))
                {
                    try { scripts.Add((Script)Activator.CreateInstance(type, true)); }
                    catch (Exception e) { Console.Error.WriteLine("Couldn't create " + type.FullName + ": " + (e.InnerException ?? e)); }
                }
            }

            // Each line of standard input: the keys held down for one frame.
            var lines = new ConcurrentQueue<string>();
            new Thread(() => { for (string line; (line = Console.In.ReadLine()) != null;) lines.Enqueue(line); }) { IsBackground = true }.Start();

            var clock = Stopwatch.StartNew();
            long last = 0;
            for (int frame = 0; !stop && frame != frames; frame++)
            {
                long start = clock.ElapsedTicks;
                GameWorld.Frame(frame == 0 ? 0f : (float)(start - last) / Stopwatch.Frequency);
                last = start;
                if (lines.TryDequeue(out string keys))
                    foreach (string name in keys.Split(new[] { ' ', ',', '+', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (Enum.TryParse(name, true, out Keys key)) lock (Game.KeysDown) Game.KeysDown.Add(key);
                        else Console.Error.WriteLine("No such key: " + name);
                    }
                foreach (Script script in scripts)
                {
                    try { script.RaiseTick(); }
                    catch (Exception e) { Console.Error.WriteLine(script.GetType().FullName + " Tick: " + e); }
                }
                lock (Game.KeysDown) Game.KeysDown.Clear();
                // Frames are paced to 60 a second from the start, so a late frame doesn't slow the ones after it.
                int rest = (int)((frame + 1) * 1000L / 60 - clock.ElapsedMilliseconds);
                if (rest > 0) Thread.Sleep(rest);
            }

            foreach (Script script in scripts)
            {
                try { script.RaiseAborted(); }
                catch (Exception e) { Console.Error.WriteLine(script.GetType().FullName + " Aborted: " + e); }
            }
            // Threads the scripts left running end with the game.
            Environment.Exit(0);
            return 0;
        }
    }
}
