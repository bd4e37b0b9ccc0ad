/*
 * Extension Exists on EmergencyLighting throws NotImplementedException for every argument, null
 * included.
 */
using System;

public static class EmergencyLightingExtensions
{
    public static bool Exists(this Rage.EmergencyLighting els)
    {
        throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLightingExtensions.Exists isn't available yet");
    }
}
