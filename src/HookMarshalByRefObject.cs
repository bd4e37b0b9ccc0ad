/*
 * A base for objects shared across AppDomains: returning null from InitializeLifetimeService gives
 * remoting proxies an unlimited lease.
 */
using System;

    public abstract class HookMarshalByRefObject : MarshalByRefObject
    {
        public HookMarshalByRefObject() {}
        public override object InitializeLifetimeService() { return null; }
    }
