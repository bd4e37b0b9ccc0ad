using System;
namespace Rage {
    /// <summary>
    /// Helper class for getting the real time.
    /// </summary>
    public static class InternetTime {
        /// <summary>
        /// Gets the last server time.
        /// </summary>
        [Obsolete("This property is not supported anymore.", true)]
        public static DateTime LastTime { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InternetTime.LastTime isn't available yet"); } }
        /// <summary>
        /// Gets the time since last access.
        /// </summary>
        [Obsolete("This property is not supported anymore.", true)]
        public static TimeSpan TimeSinceLastAccess { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InternetTime.TimeSinceLastAccess isn't available yet"); } }
        /// <summary>
        /// Gets a value indicating whether <see cref="TimeSinceLastAccess"/> is greater enough to be able to fetch the current date and time.
        /// </summary>
        [Obsolete("This property is not supported anymore.", true)]
        public static bool CanAccess { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InternetTime.CanAccess isn't available yet"); } }
        /// <summary>
        /// Gets the current date and time from an internet server.
        /// </summary>
        /// <returns>The current date and time.</returns>
        [Obsolete("This method is not supported anymore, retrieves cached last time.", true)]
        public static DateTime GetCurrentDateTime() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InternetTime.GetCurrentDateTime isn't available yet"); }
    }
}
