using System;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// A position or direction in the game world: X east, Y north, Z up.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 12)]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero => new Vector3(0.0f, 0.0f, 0.0f);
        public static Vector3 UnitX => new Vector3(1.0f, 0.0f, 0.0f);
        public static Vector3 UnitZ => new Vector3(0.0f, 0.0f, 1.0f);

        private float Length() => (float)Math.Sqrt(X * X + Y * Y + Z * Z);

        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt(DistanceSquared(a, b));

        public static float DistanceSquared(Vector3 a, Vector3 b) =>
            (a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z);

        /// <summary>
        /// The distance on the horizontal plane; Z is ignored.
        /// </summary>
        public static float Distance2D(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        /// <summary>
        /// The distance travelled across the ground between the two points, as the game measures it.
        /// </summary>
        public static float TravelDistance(Vector3 a, Vector3 b) =>
            N.F("CALCULATE_TRAVEL_DISTANCE_BETWEEN_POINTS", a.X, a.Y, a.Z, b.X, b.Y, b.Z);

        /// <summary>
        /// Scales this vector to length 1; the zero vector stays as it is.
        /// </summary>
        public void Normalize()
        {
            float length = Length();
            if (length == 0.0f) return;
            X /= length;
            Y /= length;
            Z /= length;
        }

        public Vector3 ToNormalized()
        {
            Vector3 v = this;
            v.Normalize();
            return v;
        }

        /// <summary>
        /// The pitch and yaw that point along this direction, in degrees (yaw 0 along +Y, growing toward -X); roll is 0.
        /// </summary>
        public Rotator ToRotator() => new Rotator(
            (float)(Math.Atan2(Z, Math.Sqrt(X * X + Y * Y)) * 180.0 / Math.PI), 0.0f,
            (float)(Math.Atan2(-X, Y) * 180.0 / Math.PI));

        /// <summary>
        /// A random point on the horizontal plane at the given distance from this one.
        /// </summary>
        public Vector3 Around2D(float distance)
        {
            double angle = M.Random.NextDouble() * 2.0 * Math.PI;
            return new Vector3(X + (float)(Math.Cos(angle) * distance), Y + (float)(Math.Sin(angle) * distance), Z);
        }

        /// <summary>
        /// A random point on the horizontal plane between the two distances from this one.
        /// </summary>
        public Vector3 Around2D(float minDistance, float maxDistance) =>
            Around2D(minDistance + (float)M.Random.NextDouble() * (maxDistance - minDistance));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator *(Vector3 v, float scale) => new Vector3(v.X * scale, v.Y * scale, v.Z * scale);
        public static Vector3 operator /(Vector3 v, float scale) => new Vector3(v.X / scale, v.Y / scale, v.Z / scale);

        public override string ToString() => "X:" + M.F(X) + " Y:" + M.F(Y) + " Z:" + M.F(Z);
    }
}
