using System;
using System.Runtime.InteropServices;

namespace Rage
{
    /// <summary>
    /// Structure that holds Pitch/Yaw/Roll euler angles.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 12)]
    public struct Rotator
    {
        /// <summary>
        /// Unclamped angle of rotation around the y axis.
        /// </summary>
        public float Pitch;

        /// <summary>
        /// Unclamped angle of rotation around the x axis.
        /// </summary>
        public float Roll;

        /// <summary>
        /// Unclamped angle of rotation around the z axis.
        /// </summary>
        public float Yaw;

        /// <summary>
        /// Constructs a <see cref="Rotator"/>.
        /// </summary>
        /// <param name="pitch"><see cref="Pitch"/></param>
        /// <param name="roll"><see cref="Roll"/></param>
        /// <param name="yaw"><see cref="Yaw"/></param>
        public Rotator(float pitch, float roll, float yaw)
        {
            Pitch = pitch;
            Roll = roll;
            Yaw = yaw;
        }

        /// <summary>
        /// The zero rotator: (pitch/roll/yaw = 0.0f, 0.0f, 0.0f).
        /// </summary>
        public static Rotator Zero => new Rotator(0.0f, 0.0f, 0.0f);

        /// <summary>
        /// Add two rotators.
        /// </summary>
        /// <param name="left">A <see cref="Rotator"/>.</param>
        /// <param name="right">Another <see cref="Rotator"/>.</param>
        /// <returns></returns>
        public static Rotator operator +(Rotator left, Rotator right) => 
            new Rotator(left.Pitch + right.Pitch, left.Roll + right.Roll, left.Yaw + right.Yaw);

        /// <summary>
        /// Subtract a rotator from a second rotator.
        /// </summary>
        /// <param name="left">A <see cref="Rotator"/>.</param>
        /// <param name="right">Another <see cref="Rotator"/>.</param>
        /// <returns></returns>
        public static Rotator operator -(Rotator left, Rotator right) => 
            new Rotator(left.Pitch - right.Pitch, left.Roll - right.Roll, left.Yaw - right.Yaw);

        /// <summary>
        /// Multiply a rotator by a scale.
        /// </summary>
        /// <param name="left">A <see cref="Rotator"/>.</param>
        /// <param name="scale">A scaling factor.</param>
        /// <returns></returns>
        public static Rotator operator *(Rotator left, float scale) => 
            new Rotator(left.Pitch * scale, left.Roll * scale, left.Yaw * scale);

        /// <summary>
        /// Multiply a rotator by a second rotator.
        /// NOTE: Since SHV.NET exposes rotations as angles, we will perform the multiplication using quaternions.
        /// </summary>
        /// <param name="left">A <see cref="Rotator"/>.</param>
        /// <param name="right">Another <see cref="Rotator"/>.</param>
        /// <returns></returns>
        public static Rotator operator *(Rotator left, Rotator right) => 
            (left.ToQuaternion() * right.ToQuaternion()).ToRotation();

        /// <summary>
        /// Are two rotators equal?
        /// </summary>
        /// <param name="left">A <see cref="Rotator"/>.</param>
        /// <param name="right">Another <see cref="Rotator"/>.</param>
        /// <returns></returns>
        public static bool operator ==(Rotator left, Rotator right) =>
            left.Pitch == right.Pitch && left.Roll == right.Roll && left.Yaw == right.Yaw;

        /// <summary>
        /// Are two rotators NOT equal?
        /// </summary>
        /// <param name="left">A <see cref="Rotator"/>.</param>
        /// <param name="right">Another <see cref="Rotator"/>.</param>
        /// <returns></returns>
        public static bool operator !=(Rotator left, Rotator right) => !(left == right);

        /// <summary>
        /// Are all components exactly equal.
        /// </summary>
        /// <param name="other">Another <see cref="Rotator"/>.</param>
        /// <returns></returns>
        public bool Equals(Rotator other) => this == other;

        /// <summary>
        /// Are two rotators equal?
        /// </summary>
        /// <param name="obj">An object.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is Rotator r)
                return this == r;
            return false;
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Exact component equality decides ==, so -0.0f and 0.0f compare equal although their
            // float hash codes can differ.
            return Pitch.GetHashCode() ^ (Roll.GetHashCode() * 397) ^ (Yaw.GetHashCode() * 7919);
        }

        /// <summary>
        /// Check whether all components of the rotator are nearly zero within a specified tolerance.
        /// </summary>
        /// <param name="tolerance">Error Tolerance.</param>
        /// <returns></returns>
        public bool IsNearlyZero(float tolerance) => Math.Abs(Pitch) <= tolerance && Math.Abs(Roll) <= tolerance && Math.Abs(Yaw) <= tolerance;

        /// <summary>
        /// Check whether all components of the rotator are nearly zero within a small tolerance (0.0001f)
        /// </summary>
        /// <returns></returns>
        public bool IsNearlyZero() => IsNearlyZero(0.0001f);

        /// <summary>
        /// Returns true if the vector is exactly the zero rotator (not within any threshold/tolerance).
        /// </summary>
        /// <returns></returns>
        public bool IsZero() => Pitch == 0.0f && Roll == 0.0f && Yaw == 0.0f;

        /// <summary>
        /// Wrap values to a min/max of -180/180
        /// </summary>
        /// <param name="a"></param>
        private static float Wrap(float a)
        {
            // The C# remainder keeps the sign of the input, so the result is in (-360, 360) before
            // the shift below.
            a %= 360.0f;
            // Shifts into (-180, 180]: 190 becomes -170, -180 becomes 180, and 540 becomes 180
            // after the remainder.
            if (a > 180.0f)
                a -= 360.0f;
            else if (a <= -180.0f)
                a += 360.0f;

            return a;
        }

        /// <summary>
        /// Wrap each component of the Pitch/Roll/Yaw angles into the range -180 to 180, returning a new rotator.
        /// </summary>
        public Rotator ToNormalized() => new Rotator(Wrap(Pitch), Wrap(Roll), Wrap(Yaw));

        /// <summary>
        /// Convert angles to a direction vector.
        /// </summary>
        /// <returns></returns>
        public Vector3 ToVector()
        {
            // Roll is not used: it turns about the direction itself and so does not change it.
            float pitchRadians = this.Pitch * ((float)Math.PI / 180.0f);
            float yawRadians = this.Yaw * ((float)Math.PI / 180.0f);

            // Yaw 0 and pitch 0 give (0, 1, 0), so forward is +Y; yaw 90 gives (-1, 0, 0), and
            // pitch 90 gives (0, 0, 1) whatever the yaw.
            return new Vector3
                ((float)(-Math.Sin(yawRadians) * Math.Cos(pitchRadians)), 
                  (float)(Math.Cos(yawRadians) * Math.Cos(pitchRadians)),
                  (float)Math.Sin(pitchRadians));
        }

        /// <summary>
        /// Convert to quaternion.
        /// </summary>
        /// <returns></returns>
        public Quaternion ToQuaternion() => Quaternion.FromRotation(this);

        /// <summary>
        /// Some stringy goodness.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => "Pitch:" + M.F(this.Pitch) + " Roll:" + M.F(this.Roll) + " Yaw:" + M.F(this.Yaw);
    }
}
