// A plugin found by its EntryPoint class alone, whose exit point is found by its default name; the test plugin also
// calls it as a library.
using Rage;

public static class EntryPoint
{
    public static void Main() => Game.LogTrivial("lib: entry on a fiber " + GameFiber.CanSleepNow);

    public static void OnUnload(bool terminating) => Game.LogTrivial("lib: exit terminating=" + terminating);
}

namespace TestLib
{
    public static class Shared
    {
        public static string Hello(string who) => "hello " + who;
    }
}
