using Rage.Native;
namespace Rage {
    /// <summary>
    /// Represents the result of a world probe.
    /// </summary>
    public struct HitResult {
        /// <summary>
        /// The fields are readonly and set only by the internal constructor, so a result cannot be
        /// changed after it is built.
        /// </summary>
        private readonly bool m_hit;
        private readonly Vector3 m_position;
        private readonly Vector3 m_normal;
        /// <summary>
        /// This is null when the probe hit no entity, and HitPosition only holds meaning when m_hit
        /// is true.
        /// </summary>
        private readonly Entity m_entity;
        internal HitResult(bool hit, Vector3 position, Vector3 normal, Entity entity) {
            this.m_hit = hit;
            this.m_position = position;
            this.m_normal = normal;
            this.m_entity = entity;
        }
        /// <summary>
        /// Returns a value indicating whether this instance is a success and <see cref="HitPosition"/> contains valid data.
        /// </summary>
        public bool Hit => this.m_hit;
        /// <summary>
        /// Gets the position of the hit point.
        /// </summary>
        public Vector3 HitPosition => this.m_position;
        /// <summary>
        /// Gets the normal at the hit point.
        /// </summary>
        public Vector3 HitNormal => this.m_normal;
        /// <summary>
        /// Gets the entity the world probe intersected with or <c>null</c> if no entity was hit.
        /// </summary>
        public Entity HitEntity => this.m_entity;
    }
}
