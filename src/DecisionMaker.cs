/*
 * Wraps a 32-bit hash, either given directly or computed from a name with Game.Joaat. Implicit
 * conversions let a string or uint stand wherever one is expected, while AssignTo throws
 * NotImplementedException.
 */
using System;
using Rage.Native;

namespace Rage
{
    public struct DecisionMaker
    {
        /// <summary>
        /// A default struct value leaves this at 0.
        /// </summary>
        private uint m_hash;

        public void AssignTo(Ped ped)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: DecisionMaker.AssignTo isn't available yet");
        }

        public DecisionMaker(uint hash)
        {
            m_hash = hash;
        }

        public DecisionMaker(string name)
        {
            m_hash = Game.Joaat(name);
        }

        public uint Hash
        {
            get { return m_hash; }
        }

        public static implicit operator DecisionMaker(string modelName)
        {
            return new DecisionMaker(modelName);
        }

        public static implicit operator DecisionMaker(uint hash)
        {
            return new DecisionMaker(hash);
        }
    }
}
