/*
 * Tracks a fire only by a stored position. Delete and IsValid both act on every fire within 2
 * units of that position, so fires closer together than that are not told apart.
 * DesiredBurnDuration is only stored, ElapsedBurnDuration always reads 0 and ignores writes, and
 * ParentEntity is always null.
 */
using Rage.Native;

namespace Rage
{
    public class Fire : ISpatial, IDeletable
    {
        private Vector3 m_position;
        private float m_desired;

        public virtual void Delete()
        {
            N.Do("STOP_FIRE_IN_RANGE", m_position.X, m_position.Y, m_position.Z, 2f);
        }

        public bool IsValid()
        {
            return N.I("GET_NUMBER_OF_FIRES_IN_RANGE", m_position.X, m_position.Y, m_position.Z, 2f) > 0;
        }

        public virtual Vector3 Position
        {
            get => m_position;
            set => m_position = value;
        }

        public virtual float DistanceTo(Vector3 position)
        {
            return Vector3.Distance(m_position, position);
        }

        public virtual float DistanceTo(ISpatial spatialObject)
        {
            return Vector3.Distance(m_position, spatialObject.Position);
        }

        public float DesiredBurnDuration
        {
            get => m_desired;
            set => m_desired = value;
        }

        public float ElapsedBurnDuration
        {
            get => 0;
            set { }
        }

        public Entity ParentEntity => null;
    }
}
