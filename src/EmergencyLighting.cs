/*
 * Declares a sealed, equatable set of emergency lighting settings, with static lookups and methods
 * for cloning, deleting and checking an instance. Every member throws NotImplementedException,
 * including both constructors, the equality members and the static lookups. As a result, no
 * instance can be built with new or fetched here, and any comparison that reaches Equals or the
 * overloaded operators fails.
 */
using System;

namespace Rage
{
    /// <summary>
    /// Because the class implements IEquatable, generic collections call Equals(EmergencyLighting)
    /// and GetHashCode. Both throw, so adding an instance to a HashSet or using it as a Dictionary
    /// key fails.
    /// </summary>
    public sealed class EmergencyLighting : IEquatable<EmergencyLighting>
    {
        /// <summary>
        /// Get-only, so the array reference can't be replaced through this property; the getter
        /// throws before any array is returned.
        /// </summary>
        public EmergencyLight[] Lights
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Lights isn't available yet"); }
        }

        public bool UseRealLights
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.UseRealLights isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.UseRealLights isn't available yet"); }
        }

        #region SEQUENCES
        #region Multiples
        public byte RightTailLightMultiples
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightTailLightMultiples isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightTailLightMultiples isn't available yet"); }
        }

        public byte LeftTailLightMultiples
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftTailLightMultiples isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftTailLightMultiples isn't available yet"); }
        }

        public byte RightHeadLightMultiples
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightHeadLightMultiples isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightHeadLightMultiples isn't available yet"); }
        }

        public byte LeftHeadLightMultiples
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftHeadLightMultiples isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftHeadLightMultiples isn't available yet"); }
        }
        #endregion
        #region Raw Sequences
        /// <summary>
        /// The raw uint values span 0 to 4294967295; each setter throws before the value is used.
        /// </summary>
        public uint RightTailLightSequenceRaw
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightTailLightSequenceRaw isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightTailLightSequenceRaw isn't available yet"); }
        }

        public uint LeftTailLightSequenceRaw
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftTailLightSequenceRaw isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftTailLightSequenceRaw isn't available yet"); }
        }

        public uint RightHeadLightSequenceRaw
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightHeadLightSequenceRaw isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightHeadLightSequenceRaw isn't available yet"); }
        }

        public uint LeftHeadLightSequenceRaw
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftHeadLightSequenceRaw isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftHeadLightSequenceRaw isn't available yet"); }
        }
        #endregion
        #region Sequences (string converted Raw Sequences)
        public string RightTailLightSequence
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightTailLightSequence isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightTailLightSequence isn't available yet"); }
        }

        public string LeftTailLightSequence
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftTailLightSequence isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftTailLightSequence isn't available yet"); }
        }

        public string RightHeadLightSequence
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightHeadLightSequence isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.RightHeadLightSequence isn't available yet"); }
        }

        public string LeftHeadLightSequence
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftHeadLightSequence isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LeftHeadLightSequence isn't available yet"); }
        }
        #endregion
        #endregion
        public uint SequencerBpm
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.SequencerBpm isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.SequencerBpm isn't available yet"); }
        }

        public uint TextureHash
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.TextureHash isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.TextureHash isn't available yet"); }
        }

        #region Lights
        public float LightOffset
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightOffset isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightOffset isn't available yet"); }
        }

        public float LightOuterConeAngle
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightOuterConeAngle isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightOuterConeAngle isn't available yet"); }
        }

        public float LightInnerConeAngle
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightInnerConeAngle isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightInnerConeAngle isn't available yet"); }
        }

        public float LightFalloffExponent
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightFalloffExponent isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightFalloffExponent isn't available yet"); }
        }

        public float LightFalloffMax
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightFalloffMax isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.LightFalloffMax isn't available yet"); }
        }
        #endregion

        public float TimeMultiplier
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.TimeMultiplier isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.TimeMultiplier isn't available yet"); }
        }

        /// <summary>
        /// Static, so it is read as EmergencyLighting.MaxLights without an instance, and it throws
        /// like the instance members.
        /// </summary>
        public static int MaxLights
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.MaxLights isn't available yet"); }
        }

        public string Name
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Name isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Name isn't available yet"); }
        }

        public uint Id
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Id isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Id isn't available yet"); }
        }

        #region Extra
        #region Comparison
        /// <summary>
        /// These sealed overrides apply to every instance. A call through an object reference, for
        /// example from a non-generic collection, also lands here and throws.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Equals isn't available yet");
        }

        public bool Equals(EmergencyLighting other)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Equals isn't available yet");
        }

        public sealed override int GetHashCode()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.GetHashCode isn't available yet");
        }

        /// <summary>
        /// Because both operators throw, even a null check written as lighting == null or lighting
        /// != null throws. The forms lighting is null and ReferenceEquals do not call these
        /// operators.
        /// </summary>
        public static bool operator !=(EmergencyLighting left, EmergencyLighting right)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.op_Inequality isn't available yet");
        }

        public static bool operator ==(EmergencyLighting left, EmergencyLighting right)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.op_Equality isn't available yet");
        }
        #endregion

        /// <summary>
        /// Throws before the template is read, so passing null makes no difference.
        /// </summary>
        public EmergencyLighting(EmergencyLighting templateEls)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting constructor isn't available yet");
        }

        /// <summary>
        /// Throws, so new EmergencyLighting() never completes.
        /// </summary>
        public EmergencyLighting()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting constructor isn't available yet");
        }

        #region Static
        /// <summary>
        /// Both flags are ignored; any combination throws, including false, false.
        /// </summary>
        public static EmergencyLighting[] Get(bool builtIn, bool custom)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Get isn't available yet");
        }

        /// <summary>
        /// A null, empty or unknown name makes no difference, because the call throws before the
        /// name is read.
        /// </summary>
        public static EmergencyLighting GetByName(string name)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.GetByName isn't available yet");
        }
        #endregion
        #region General
        #region Provide new
        /// <summary>
        /// Neither Clone overload returns a copy; both throw before the source or the name is read.
        /// </summary>
        public EmergencyLighting Clone(string name)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Clone isn't available yet");
        }

        public EmergencyLighting Clone()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Clone isn't available yet");
        }
        #endregion

        /// <summary>
        /// Throws, so the instance remains as it was.
        /// </summary>
        public void Delete()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.Delete isn't available yet");
        }

        /// <summary>
        /// IsValid throws too, so callers can't use it as a guard before other members.
        /// </summary>
        public bool IsValid()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.IsValid isn't available yet");
        }

        public bool IsBuiltIn()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLighting.IsBuiltIn isn't available yet");
        }
        #endregion
        #endregion
    }
}
