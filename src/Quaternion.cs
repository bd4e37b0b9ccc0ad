using System;

namespace Rage
{
    /// <summary>
    /// A rotation. Rotators convert with the game's rotation order 2: roll about Y, then pitch about X, then yaw about Z.
    /// </summary>
    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public static Quaternion FromRotation(Rotator rotation)
        {
            const double half = Math.PI / 360.0; // degrees to half-angle radians
            var pitch = new Quaternion((float)Math.Sin(rotation.Pitch * half), 0.0f, 0.0f, (float)Math.Cos(rotation.Pitch * half));
            var roll = new Quaternion(0.0f, (float)Math.Sin(rotation.Roll * half), 0.0f, (float)Math.Cos(rotation.Roll * half));
            var yaw = new Quaternion(0.0f, 0.0f, (float)Math.Sin(rotation.Yaw * half), (float)Math.Cos(rotation.Yaw * half));
            return yaw * pitch * roll;
        }

        public Rotator ToRotation()
        {
            const double degrees = 180.0 / Math.PI;
            // Entries of the rotation matrix this quaternion makes, in the order yaw * pitch * roll.
            double m12 = 2.0 * (X * Y - Z * W), m22 = 1.0 - 2.0 * (X * X + Z * Z);
            double m31 = 2.0 * (X * Z - Y * W), m32 = 2.0 * (Y * Z + X * W), m33 = 1.0 - 2.0 * (X * X + Y * Y);
            return new Rotator(
                (float)(Math.Asin(Math.Max(-1.0, Math.Min(1.0, m32))) * degrees),
                (float)(Math.Atan2(-m31, m33) * degrees),
                (float)(Math.Atan2(-m12, m22) * degrees));
        }

        /// <summary>
        /// The vector turned by this rotation.
        /// </summary>
        public Vector3 Rotate(Vector3 v)
        {
            Quaternion r = this * new Quaternion(v.X, v.Y, v.Z, 0.0f) * new Quaternion(-X, -Y, -Z, W);
            return new Vector3(r.X, r.Y, r.Z);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
            a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
            a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
            a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
    }
}
