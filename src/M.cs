using System;
using System.Globalization;

namespace Rage
{
    // Shared math helpers, like N for natives.
    internal static class M
    {
        internal static readonly Random Random = new Random();

        internal static string F(float value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
