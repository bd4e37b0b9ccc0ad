/*
 * Each helper hashes a native's name, calls it through Shv.Call and reinterprets the returned
 * result slot as the wanted type; a polling wait and model loading are built on top.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Rage.Native;

namespace Rage
{
    // Calls game natives by name and reads their results.
    internal static class N
    {
        internal static unsafe ulong* C(string name, params NativeArgument[] a) => Shv.Call(Shv.HashOf(name), a);

        internal static unsafe int I(string name, params NativeArgument[] a) => (int)*C(name, a);
        internal static unsafe uint U(string name, params NativeArgument[] a) => (uint)*C(name, a);
        internal static unsafe bool B(string name, params NativeArgument[] a) => (uint)*C(name, a) != 0u;
        internal static unsafe float F(string name, params NativeArgument[] a) => *(float*)C(name, a);

        internal static unsafe Vector3 V(string name, params NativeArgument[] a) => Vec(C(name, a));

        internal static unsafe void Do(string name, params NativeArgument[] a) => C(name, a);

        /// <summary>
        /// Indexing a ulong pointer steps 8 bytes, so each component is read from the start of one
        /// of the first three 8-byte slots.
        /// </summary>
        internal static unsafe Vector3 Vec(ulong* v) =>
            new Vector3(*(float*)v, *(float*)&v[1], *(float*)&v[2]);

        internal static unsafe string S(string name, params NativeArgument[] a) =>
            (string)Shv.Convert(C(name, a), typeof(string));

        internal static bool InFiber => GameFiber.Current != null;

        // Polls until the condition holds or the timeout passes.
        internal static bool Wait(Func<bool> condition, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                // Inside a fiber it yields so the game can advance; elsewhere it sleeps 5 ms
                // between checks.
                if (InFiber) GameFiber.Yield();
                else Thread.Sleep(5);
            }
            return true;
        }

        internal static bool LoadModel(uint hash)
        {
            // Returns false without requesting a model that is absent from the image; otherwise it
            // waits up to 5 seconds and returns whether the model loaded.
            if (!B("IS_MODEL_IN_CDIMAGE", hash)) return false;
            Do("REQUEST_MODEL", hash);
            return Wait(() => B("HAS_MODEL_LOADED", hash), 5000);
        }

        /// <summary>
        /// Null maps to handle 0, which the ped-bound wrappers pass on to natives.
        /// </summary>
        internal static uint H(Entity e) => e == null ? 0u : e.Handle.Value;
    }
}
