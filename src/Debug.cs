/*
 * Draws debug shapes in the game world through native calls, gated by one static switch. DrawLine
 * and DrawSphere check the switch themselves, and DrawWireBox and DrawArrow send every segment
 * through DrawLine, so the switch gates them too. Each *Debug method forwards unchanged to its
 * plain counterpart.
 */
using System;
using Rage.Native;

namespace Rage
{
    public static class Debug
    {
        /// <summary>
        /// Throws NotImplementedException on every call without reading its arguments, as do the
        /// other three trace methods below.
        /// </summary>
        public static void DrawLineTraceDebug(Vector3 start, Vector3 end, HitResult hitResult)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Debug.DrawLineTraceDebug isn't available yet");
        }

        public static void DrawLineTrace(Vector3 start, Vector3 end, HitResult hitResult)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Debug.DrawLineTrace isn't available yet");
        }

        public static void DrawBoxTraceDebug(Vector3 position, Quaternion orientation, Vector3 size, HitResult hitResult)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Debug.DrawBoxTraceDebug isn't available yet");
        }

        public static void DrawBoxTrace(Vector3 position, Quaternion orientation, Vector3 size, HitResult hitResult)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Debug.DrawBoxTrace isn't available yet");
        }


        /// <summary>
        /// Currently always returns <c>false</c>.
        /// </summary>
        public static bool IsAttached => false;


        public static void AttachAndBreak()
        {
            // No-op.
        }

        /// <summary>
        /// Starts true, so drawing is on until IsDrawingEnabled is set false; being static, one
        /// setting covers every caller.
        /// </summary>
        private static bool s_drawing = true;

        public static bool IsDrawingEnabled { get { return s_drawing; } set { s_drawing = value; } }

        public static void DrawLine(Vector3 start, Vector3 end, System.Drawing.Color color)
        {
            // Color channels are bytes, so each int passed is 0–255.
            if (s_drawing)
                N.Do("DRAW_LINE", start.X, start.Y, start.Z, end.X, end.Y, end.Z, (int)color.R, (int)color.G, (int)color.B, (int)color.A);
        }

        public static void DrawLineDebug(Vector3 start, Vector3 end, System.Drawing.Color color)
        {
            DrawLine(start, end, color);
        }

        public static void DrawWireBox(Vector3 position, Quaternion orientation, Vector3 size, System.Drawing.Color color)
        {
            Vector3 half = size / 2f;
            Vector3[] c = new Vector3[8];

            // Bit 0 of i picks the X sign, bit 1 the Y sign and bit 2 the Z sign. With size (2, 4,
            // 6), half is (1, 2, 3), and i = 5 (binary 101) gives local corner (+1, -2, +3). That
            // corner is then rotated and offset by position.
            for (int i = 0; i < 8; i++)
            {
                // Generate +/- half vectors based on bits (0=negative, 1=positive)
                c[i] = position + orientation.Rotate(new Vector3(
                    (i & 1) != 0 ? half.X : -half.X,
                    (i & 2) != 0 ? half.Y : -half.Y,
                    (i & 4) != 0 ? half.Z : -half.Z));
            }

            // Each pair joins two corners whose indices differ in exactly one bit, so they differ
            // along one axis; 8 corners give 12 such edges. Reordering c would break these pairs.
            int[,] edges = new int[,] {
                {0,1}, {2,3}, {4,5}, {6,7}, // X edges
                {0,2}, {1,3}, {4,6}, {5,7}, // Y edges
                {0,4}, {1,5}, {2,6}, {3,7}  // Z edges
            };

            for (int i = 0; i < 12; i++)
                DrawLine(c[edges[i, 0]], c[edges[i, 1]], color);
        }

        public static void DrawWireBoxDebug(Vector3 position, Quaternion orientation, Vector3 size, System.Drawing.Color color)
        {
            DrawWireBox(position, orientation, size, color);
        }

        public static void DrawSphere(Vector3 position, float radius, System.Drawing.Color color)
        {
            // The radius fills all three scale arguments, so the marker is scaled evenly.
            if (s_drawing)
                N.Do("DRAW_MARKER", 28, position.X, position.Y, position.Z, 0f, 0f, 0f, 0f, 0f, 0f, radius, radius, radius, (int)color.R, (int)color.G, (int)color.B, (int)color.A, false, false, 2, false, 0, 0, false);
        }

        public static void DrawSphereDebug(Vector3 position, float radius, System.Drawing.Color color)
        {
            DrawSphere(position, radius, color);
        }

        public static void DrawArrow(Vector3 position, Vector3 direction, Rotator rotationOffset, float scale, System.Drawing.Color color)
        {
            // The line ends scale units from position along direction, whatever the length of
            // direction: direction (0, 0, 10) with scale 2 ends 2 units above position.
            DrawLine(position, position + direction.ToNormalized() * scale, color);
        }

        public static void DrawArrowDebug(Vector3 position, Vector3 direction, Rotator rotationOffset, float scale, System.Drawing.Color color)
        {
            DrawArrow(position, direction, rotationOffset, scale, color);
        }
    }
}
