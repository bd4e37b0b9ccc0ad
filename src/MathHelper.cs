/*
 * Static math helpers: random picks, clamping, linear interpolation, heading and angle handling,
 * and speed unit conversions. Every random method except the seeded GetChance draws from the
 * shared M.Random, so they all advance one sequence. The heading methods share one convention:
 * heading 0 points along +Y, and NormalizeHeading keeps results in [0, 360).
 * ConvertHeadingToDirection and ConvertDirectionToHeading are inverses on the XY plane.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GTA;

#endregion

namespace Rage
{
    public static class MathHelper
    {
        public static int RandomizationSeed { get => 0; set { } }


        public static float GetRandomSingle(float minimum, float maximum) => (float)(minimum + M.Random.NextDouble() * (maximum - minimum));


        public static double GetRandomDouble(double minimum, double maximum) => minimum + M.Random.NextDouble() * (maximum - minimum);


        /// <summary>
        /// The upper bound is exclusive, and an empty or inverted range returns minimum, e.g. (3,
        /// 3) gives 3.
        /// </summary>
        public static int GetRandomInteger(int minimum, int maximum) => maximum > minimum ? M.Random.Next(minimum, maximum) : minimum;


        public static int GetRandomInteger(int maximum) => maximum > 0 ? M.Random.Next(maximum) : 0;


        /// <summary>
        /// ElementAt may walk the collection to the chosen index; a null or empty collection yields
        /// default(T).
        /// </summary>
        public static T Choose<T>(ICollection<T> objects) => objects is not null && objects.Count > 0 ? objects.ElementAt(M.Random.Next(objects.Count)) : default(T);


        public static T Choose<T>(params T[] objects) => objects is not null && objects.Length > 0 ? objects[M.Random.Next(objects.Length)] : default(T);


        /// <summary>
        /// The minimum check runs first, so Clamp(5, 0, 3) gives 3, and if minimum exceeds maximum,
        /// low values still get minimum.
        /// </summary>
        public static T Clamp<T>(T value, T minimum, T maximum) where T : IComparable<T> =>
            value.CompareTo(minimum) < 0 ? minimum : value.CompareTo(maximum) > 0 ? maximum : value;


        public static T Max<T>(params T[] values) => values.Max();


        public static T Min<T>(params T[] values) => values.Min();


        public static long Square(long value) => value * value;


        public static int Square(int value) => value * value;


        public static float Square(float value) => value * value;


        public static double Square(double value) => value * value;


        public static float NormalizeHeading(float heading)
        {
            // In C#, % keeps the dividend's sign, so -30 stays -30 and is lifted to 330, while 720
            // becomes 0.
            heading = heading % 360f;
            return heading < 0 ? heading + 360f : heading;
        }


        public static float RotateHeading(float heading, float degrees) => NormalizeHeading(heading + degrees);


        /// <summary>
        /// The result is not clamped, so Normalize(15, 0, 10) is 1.5; a zero-width range returns 0.
        /// </summary>
        public static float Normalize(float value, float minimum, float maximum) => maximum != minimum ? (value - minimum) / (maximum - minimum) : 0;


        public static double Lerp(double start, double end, float percent) => start + (end - start) * percent;


        public static float Lerp(float start, float end, float percent) => start + (end - start) * percent;


        /// <summary>
        /// The scaled difference is truncated toward zero, so Lerp(0, 10, 0.25f) on integers gives
        /// 2, not 2.5.
        /// </summary>
        public static long Lerp(long start, long end, float percent) => start + (long)((end - start) * percent);


        public static int Lerp(int start, int end, float percent) => start + (int)((end - start) * percent);


        public static double UnLerp(double start, double end, double lerpedValue) => end != start ? (lerpedValue - start) / (end - start) : 0f;


        public static float UnLerp(float start, float end, float lerpedValue) => end != start ? (lerpedValue - start) / (end - start) : 0f;


        public static long UnLerp(long start, long end, long lerpedValue) => end != start ? (lerpedValue - start) / (end - start) : 0;


        /// <summary>
        /// This uses integer division, so any point strictly between start and end gives 0, e.g.
        /// UnLerp(0, 10, 5) is 0.
        /// </summary>
        public static int UnLerp(int start, int end, int lerpedValue) => end != start ? (lerpedValue - start) / (end - start) : 0;


        /// <summary>
        /// Odds of 1 or less always succeed; otherwise success is 1 in odds. A fresh Random per
        /// call means the same seed and odds always give the same answer.
        /// </summary>
        public static bool GetChance(int odds, int seed) => odds <= 1 || new Random(seed).Next(odds) == 0;


        public static bool GetChance(int odds) => odds <= 1 || M.Random.Next(odds) == 0;


        public static float ConvertKilometersPerHourToMetersPerSecond(float kilometersPerHour) => kilometersPerHour / 3.6f;


        public static float ConvertMetersPerSecondToKilometersPerHour(float metersPerSecond) => metersPerSecond * 3.6f;


        public static float ConvertMetersPerSecondToMilesPerHour(float metersPerSecond) => metersPerSecond * 2.2369363f;


        public static float ConvertMilesPerHourToMetersPerSecond(float milesPerHour) => milesPerHour / 2.2369363f;


        public static float ConvertKilometersPerHourToMilesPerHour(float kilometersPerHour) => kilometersPerHour / 1.609344f;


        public static float ConvertMilesPerHourToKilometersPerHour(float milesPerHour) => milesPerHour * 1.609344f;


        /// <summary>
        /// Math.Round defaults to rounding midpoints to even, so an exact 2.5 becomes 2.
        /// </summary>
        public static int ConvertMetersPerSecondToKilometersPerHourRounded(float metersPerSecond) => (int)Math.Round(metersPerSecond * 3.6f);


        public static Vector3 ConvertHeadingToDirection(float heading)
        {
            // Heading 0 maps to (0, 1, 0) and heading 90 to (-1, 0, 0), so headings increase
            // counter-clockwise from +Y.
            var headingInRadians = heading * .017453292f;
            return new Vector3((float)-Math.Sin(headingInRadians), (float)Math.Cos(headingInRadians), 0f);
        }


        /// <summary>
        /// Atan2(-X, Y) undoes the direction mapping: (-1, 0, 0) gives 90. Z is ignored.
        /// </summary>
        public static float ConvertDirectionToHeading(Vector3 direction) => NormalizeHeading((float)Math.Atan2(-direction.X, direction.Y) * 57.29578f);


        public static float ConvertRadiansToDegrees(double radians) => (float)(radians * 180 / Math.PI);


        public static float ConvertRadiansToDegrees(float radians) => radians * 57.29578f;


        public static float ConvertDegreesToRadians(float degrees) => degrees * .017453292f;


        /// <summary>
        /// The offset is turned into world axes by the orientation before being added to the
        /// position.
        /// </summary>
        public static Vector3 GetOffsetPosition(Vector3 position, Quaternion orientation, Vector3 offset) => position + orientation.Rotate(offset);
    }
}
