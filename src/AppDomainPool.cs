/*
 * Describes a disposable pool of AppDomain instances with anonymous and by-name access. Each
 * public and protected member throws NotImplementedException, construction included, so no usable
 * instance can be obtained. The finalizer is empty and calls neither Dispose overload.
 */
using System;

namespace Rage
{
    /// <summary>
    /// Maintains a pool of <see cref="AppDomain"/> instances.
    /// </summary>
    public class AppDomainPool : IDisposable
    {
        /// <summary>
        /// The pool size is not checked, and zero or negative values throw the same exception as
        /// any other.
        /// </summary>
        public AppDomainPool(int poolSize)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AppDomainPool constructor isn't available yet");
        }

        public AppDomain GetAppDomain()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AppDomainPool.GetAppDomain isn't available yet");
        }

        public void RequestNamedAppDomain(string appDomainName)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AppDomainPool.RequestNamedAppDomain isn't available yet");
        }

        /// <summary>
        /// Throws for any name, null included, whether or not RequestNamedAppDomain was called with
        /// it first.
        /// </summary>
        public AppDomain GetNamedAppDomain(string appDomainName)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AppDomainPool.GetNamedAppDomain isn't available yet");
        }

        protected virtual void Dispose(bool disposing)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AppDomainPool.Dispose isn't available yet");
        }

        /// <summary>
        /// Throws without calling Dispose(bool) or GC.SuppressFinalize.
        /// </summary>
        public void Dispose()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: AppDomainPool.Dispose isn't available yet");
        }

        /// <summary>
        /// Does nothing, which matters because .NET still finalizes an object whose constructor
        /// threw.
        /// </summary>
        ~AppDomainPool()
        {
        }
    }
}
