// The math types' rules: rotations agree with each other whichever way they are written, angles wrap into their
// ranges, and the helpers keep their edge cases.
using System;
using System.Globalization;
using System.Threading;
using Rage;
using Xunit;

namespace RagePluginHook.Tests
{
    [Collection("in-process")]
    public sealed class MathTests
    {
        /// <summary>
        /// xUnit's precision argument rounds both values to 3 decimals before comparing, which
        /// absorbs float error from the conversions.
        /// </summary>
        private static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.Equal(expected.X, actual.X, 3);
            Assert.Equal(expected.Y, actual.Y, 3);
            Assert.Equal(expected.Z, actual.Z, 3);
        }

        [Theory]
        [InlineData(10, 20, 30)]
        [InlineData(-45, 170, -120)]
        [InlineData(80, -5, 200)]
        public void Rotations_AgreeAsRotatorQuaternionAndDirection(float pitch, float roll, float yaw)
        {
            var rotator = new Rotator(pitch, roll, yaw);
            Quaternion quaternion = rotator.ToQuaternion();
            // Both sides are normalized, because the same rotation can be written with different
            // angles.
            Rotator expected = rotator.ToNormalized(), back = quaternion.ToRotation().ToNormalized();
            Near(new Vector3(expected.Pitch, expected.Roll, expected.Yaw), new Vector3(back.Pitch, back.Roll, back.Yaw));
            // ToVector must equal the forward axis (0,1,0) turned by the quaternion, whether it is
            // rotated directly or offset from the origin.
            Near(rotator.ToVector(), quaternion.Rotate(new Vector3(0, 1, 0)));
            Near(rotator.ToVector(), MathHelper.GetOffsetPosition(Vector3.Zero, quaternion, new Vector3(0, 1, 0)));
            // A direction carries no roll, so roll comes back as 0, and yaw is compared as a
            // heading: for yaw -120, both sides give 240.
            Rotator direction = rotator.ToVector().ToRotator();
            Near(new Vector3(pitch, 0, MathHelper.NormalizeHeading(yaw)), new Vector3(direction.Pitch, direction.Roll, MathHelper.NormalizeHeading(direction.Yaw)));
            var turn = new Rotator(0, 0, 90);
            // Multiplying rotators must match multiplying their quaternions in the same order,
            // checked on an arbitrary point.
            Rotator composed = turn * rotator;
            Near((turn.ToQuaternion() * quaternion).Rotate(new Vector3(1, 2, 3)), composed.ToQuaternion().Rotate(new Vector3(1, 2, 3)));
        }

        [Fact]
        public void Angles_WrapIntoTheirRanges()
        {
            // Angles wrap into (-180, 180]: pitch 190 becomes -170, roll -180 becomes 180, yaw 540
            // becomes 180.
            Rotator wrapped = new Rotator(190, -180, 540).ToNormalized();
            Assert.Equal(new[] { -170f, 180f, 180f }, new[] { wrapped.Pitch, wrapped.Roll, wrapped.Yaw });
            Assert.Equal(170f, new Rotator(-190, 0, 0).ToNormalized().Pitch);
            // Headings wrap into [0, 360): -90 becomes 270, 720 becomes 0, and 359.5 stays.
            Assert.Equal(new[] { 270f, 0f, 359.5f }, new[] { MathHelper.NormalizeHeading(-90), MathHelper.NormalizeHeading(720), MathHelper.NormalizeHeading(359.5f) });
            // 20 - 30 = -10, which wraps to 350.
            Assert.Equal(350f, MathHelper.RotateHeading(20, -30));
            // Heading 90 points along -X, and -X gives back 90. Heading -135 comes back as 225.
            Near(new Vector3(-1, 0, 0), MathHelper.ConvertHeadingToDirection(90));
            Assert.Equal(90f, MathHelper.ConvertDirectionToHeading(new Vector3(-3, 0, 0)), 3);
            Assert.Equal(225f, MathHelper.ConvertDirectionToHeading(MathHelper.ConvertHeadingToDirection(-135)), 3);
        }

        [Fact]
        public void Vectors_MeasureNormalizeAndPrintInvariantly()
        {
            var a = new Vector3(1, 2, 3);
            var b = new Vector3(4, 6, 100);
            // Distance2D drops Z: dx 3 and dy 4 give 5, even though dz is 97.
            Assert.Equal(5f, Vector3.Distance2D(a, b));
            Assert.Equal(Vector3.DistanceSquared(a, b), Vector3.Distance(a, b) * Vector3.Distance(a, b), 2);
            Vector3 zero = Vector3.Zero;
            // Normalizing the zero vector leaves it zero.
            zero.Normalize();
            Near(Vector3.Zero, zero);
            Near(new Vector3(0.6f, 0.8f, 0), new Vector3(3, 4, 0).ToNormalized());
            for (int i = 0; i < 50; i++)
            {
                // Around2D stays between 100 and 400 away in the plane and keeps Z. The 0.01
                // margins allow for float rounding.
                Vector3 around = a.Around2D(100, 400);
                Assert.InRange(Vector3.Distance2D(a, around), 99.99f, 400.01f);
                Assert.Equal(a.Z, around.Z);
            }
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a decimal comma, so these strings prove that ToString prints with '.' on
            // any culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("X:1.5 Y:-2 Z:0", new Vector3(1.5f, -2, 0).ToString());
                Assert.Equal("Pitch:0.5 Roll:0 Yaw:-1.25", new Rotator(0.5f, 0, -1.25f).ToString());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void Helpers_KeepTheirEdgeCases()
        {
            Assert.Equal(new[] { 5, 10, 7 }, new[] { MathHelper.Clamp(1, 5, 10), MathHelper.Clamp(11, 5, 10), MathHelper.Clamp(7, 5, 10) });
            // Equal bounds give 0 and do not divide by zero, both for float and for int.
            Assert.Equal(0f, MathHelper.UnLerp(3f, 3f, 5f));
            Assert.Equal(0, MathHelper.UnLerp(3, 3, 5));
            Assert.Equal(0f, MathHelper.Normalize(2, 4, 4));
            Assert.Equal(0.25f, MathHelper.UnLerp(2f, 6f, MathHelper.Lerp(2f, 6f, 0.25f)));
            // Equal bounds give that bound, and a negative single bound gives 0. The upper bound
            // is exclusive, since (2, 4) is expected to stay in 2..3.
            Assert.Equal(4, MathHelper.GetRandomInteger(4, 4));
            Assert.Equal(0, MathHelper.GetRandomInteger(-3));
            Assert.InRange(MathHelper.GetRandomInteger(2, 4), 2, 3);
            // Choose on an empty array gives null, and a chance of 1 is expected to be true every
            // time.
            Assert.Null(MathHelper.Choose(new string[0]));
            Assert.True(MathHelper.GetChance(1));
        }
    }
}
