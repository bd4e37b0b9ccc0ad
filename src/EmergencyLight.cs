/*
 * Exposes the settings of a single emergency light as typed properties. Every getter and setter
 * throws NotImplementedException, and the class has no fields, so nothing is stored or returned
 * and any read or write of a property fails at that point.
 */
using System;
using System.Drawing;

namespace Rage
{
    /// <summary>
    /// The class declares no constructor, so the compiler-supplied parameterless one applies and
    /// new EmergencyLight() succeeds; only touching a property throws.
    /// </summary>
    public class EmergencyLight
    {
        /// <summary>
        /// A toggle such as light.CastShadows = !light.CastShadows throws in the getter before the
        /// setter is reached. The same holds for every bool property here.
        /// </summary>
        public bool CastShadows
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CastShadows isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CastShadows isn't available yet"); }
        }
        public bool SpotLight
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.SpotLight isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.SpotLight isn't available yet"); }
        }
        public bool Light
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Light isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Light isn't available yet"); }
        }
        public bool Flash
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Flash isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Flash isn't available yet"); }
        }
        /// <summary>
        /// The byte type confines values to 0–255. A cast such as (byte)300 wraps to 44 before the
        /// setter sees it, and the setter then throws regardless.
        /// </summary>
        public byte ScaleFactor
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.ScaleFactor isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.ScaleFactor isn't available yet"); }
        }
        public bool Scale
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Scale isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Scale isn't available yet"); }
        }
        public bool Rotate
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Rotate isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Rotate isn't available yet"); }
        }
        public byte LightGroup
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.LightGroup isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.LightGroup isn't available yet"); }
        }
        /// <summary>
        /// Compound assignment such as light.Intensity += 1f reads the property first, so it throws
        /// in the getter.
        /// </summary>
        public float Intensity
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Intensity isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Intensity isn't available yet"); }
        }
        /// <summary>
        /// The property type is System.Drawing.Color, a struct. Inside the class, C# resolves Color
        /// to the type or the property by context.
        /// </summary>
        public Color Color
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Color isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.Color isn't available yet"); }
        }
        public bool CoronaFaceCamera
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaFaceCamera isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaFaceCamera isn't available yet"); }
        }
        public float CoronaPull
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaPull isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaPull isn't available yet"); }
        }
        public float CoronaSize
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaSize isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaSize isn't available yet"); }
        }
        public float CoronaIntensity
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaIntensity isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.CoronaIntensity isn't available yet"); }
        }
        public bool FlashinessSynchronizeToBpm
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSynchronizeToBpm isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSynchronizeToBpm isn't available yet"); }
        }
        public bool FlashinessDirection
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessDirection isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessDirection isn't available yet"); }
        }
        public byte FlashinessMultiples
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessMultiples isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessMultiples isn't available yet"); }
        }
        /// <summary>
        /// This raw uint and the string property below are separate accessors with no shared
        /// backing. Each throws on its own, so setting one could never be observed through the
        /// other.
        /// </summary>
        public uint FlashinessSequenceRaw
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSequenceRaw isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSequenceRaw isn't available yet"); }
        }
        public string FlashinessSequence
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSequence isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSequence isn't available yet"); }
        }
        public float FlashinessSpeed
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSpeed isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessSpeed isn't available yet"); }
        }
        public float FlashinessStart
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessStart isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessStart isn't available yet"); }
        }
        public float FlashinessDelta
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessDelta isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.FlashinessDelta isn't available yet"); }
        }
        public bool RotationSynchronizeToBpm
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSynchronizeToBpm isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSynchronizeToBpm isn't available yet"); }
        }
        public bool RotationDirection
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationDirection isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationDirection isn't available yet"); }
        }
        public byte RotationMultiples
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationMultiples isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationMultiples isn't available yet"); }
        }
        /// <summary>
        /// As with the flashiness pair, RotationSequenceRaw and RotationSequence throw
        /// independently of each other.
        /// </summary>
        public uint RotationSequenceRaw
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSequenceRaw isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSequenceRaw isn't available yet"); }
        }
        public string RotationSequence
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSequence isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSequence isn't available yet"); }
        }
        public float RotationSpeed
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSpeed isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationSpeed isn't available yet"); }
        }
        public float RotationStart
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationStart isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationStart isn't available yet"); }
        }
        public float RotationDelta
        {
            get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationDelta isn't available yet"); }
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: EmergencyLight.RotationDelta isn't available yet"); }
        }
    }
}
