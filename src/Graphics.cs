using System;
using System.Drawing;
using Rage.Native;
namespace Rage {
    /// <summary>
    /// Provides a helper to assist with drawing things on screen.
    /// </summary>
    /// <seealso cref="GraphicsEventArgs.Graphics" />
    /// <seealso cref="GraphicsDrawCall" />
    public sealed class Graphics {
        /// <summary>
        /// Obtains the swap chain.
        /// </summary>
        /// <returns>The pointer to the instance of <b>IDXGISwapChain</b> or <see cref="IntPtr.Zero" /> if it failed.</returns>
        public static IntPtr GetSwapChain() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Graphics.GetSwapChain isn't available yet"); }
        /// <summary>
        /// Obtains the device.
        /// </summary>
        /// <returns>The pointer to the instance of <b>IDXGIDevice</b> or <see cref="IntPtr.Zero" /> if it failed or user is running under DirectX9.</returns>
        public static IntPtr GetDevice() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Graphics.GetDevice isn't available yet"); }
        /// <summary>
        /// The constructor is internal, so plugins only get an instance through the event arguments
        /// that carry one.
        /// </summary>
        internal Graphics() {
        }
        /// <summary>
        /// Adds a draw call.
        /// </summary>
        /// <param name="drawCall">The draw call.</param>
        /// <param name="arguments">The arguments.</param>
        protected void AddDrawCall(GraphicsDrawCall drawCall, params object[] arguments) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Graphics.AddDrawCall isn't available yet"); }

        // die Bildschirmauflösung in Pixeln
        private static Size R => Game.Resolution;

        // ein Rechteck; x/y in Pixeln (oben links), Grösse in Pixeln
        private static void Rect(float x, float y, float w, float h, Color c) {
            // Everything in this helper takes pixels from the top-left corner. The game call wants
            // the centre of the rectangle and its size as fractions of the screen.
            var r = Graphics.R;
            // Empty or fully transparent rectangles are dropped here, so no native call is made
            // for them. Negative sizes are dropped too, so callers must order their corners.
            if (w <= 0 || h <= 0 || c.A == 0) return;
            // The centre is passed, not the corner: a 100x50 rectangle at (200, 100) on a
            // 1920x1080 screen becomes centre (250/1920, 125/1080) and size (100/1920, 50/1080).
            N.Do("DRAW_RECT", (x + w / 2f) / r.Width, (y + h / 2f) / r.Height, w / r.Width, h / r.Height, (int)c.R, (int)c.G, (int)c.B, (int)c.A, false);
        }

        /// <summary>
        /// Draws the rectangle.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="color">The color.</param>
        public void DrawRectangle(RectangleF rectangle, Color color) => Graphics.Rect(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, color);

        // den GTA-Schriftsatz aus dem gewünschten Schriftnamen wählen
        private static int Font(string name) {
            // A null font name is treated as empty and so falls through to font 0. Matching is by
            // substring and ignores case.
            name = (name ?? "").ToLowerInvariant();
            // The checks run in order and the first match wins, so a name holding several keywords
            // gets the earliest one.
            if (name.Contains("pricedown")) return 7;
            if (name.Contains("comprime") || name.Contains("condensed") || name.Contains("narrow")) return 4;
            if (name.Contains("mono") || name.Contains("courier")) return 5;
            return 0;
        }

        // die Schriftgrösse einer Schrift in Pixeln in die GTA-Skala umrechnen
        private static float Scale(float fontSize) => Math.Max(0.10f, fontSize / (0.05f * Math.Max(1, Graphics.R.Height)));

        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="position">The position.</param>
        /// <param name="color">The color.</param>
        /// <param name="clipRectangle">The clip rectangle.</param>
        public void DrawText(string text, string fontName, float fontSize, PointF position, Color color, RectangleF clipRectangle) => DrawText(text, fontName, fontSize, position, color);
        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="position">The position.</param>
        /// <param name="color">The color.</param>
        public void DrawText(string text, string fontName, float fontSize, PointF position, Color color) {
            // Null or empty text and fully transparent colour skip every native call, so no text
            // command is left half begun.
            if (string.IsNullOrEmpty(text) || color.A == 0) return;
            var r = Graphics.R;
            // The scale is the pixel size over 5% of the screen height, with a floor of 0.10. For
            // example, 27 px on a 1080 px screen gives 27 / 54 = 0.5.
            var scale = Scale(fontSize);
            // Font, scale and colour are set before the text command begins; the game applies them
            // to the text drawn next.
            N.Do("SET_TEXT_FONT", Font(fontName));
            N.Do("SET_TEXT_SCALE", scale, scale);
            N.Do("SET_TEXT_COLOUR", (int)color.R, (int)color.G, (int)color.B, (int)color.A);
            N.Do("BEGIN_TEXT_COMMAND_DISPLAY_TEXT", "STRING");
            N.Do("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME", text);
            // The position becomes a fraction of the screen and marks where the text starts,
            // unlike the centre passed for rectangles.
            N.Do("END_TEXT_COMMAND_DISPLAY_TEXT", position.X / r.Width, position.Y / r.Height, 0);
        }

        /// <summary>
        /// Measures the text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <returns>The size of the text as a <see cref="SizeF"/>.</returns>
        public static SizeF MeasureText(string text, string fontName, float fontSize) => new SizeF((text ?? "").Length * fontSize * 0.5f, fontSize * 1.2f);

        /// <summary>
        /// Draws the line.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="color">The color.</param>
        public void DrawLine(Rage.Vector2 start, Rage.Vector2 end, Color color) {
            // Lines are built from small axis-aligned rectangles about 2 px thick, because only
            // rectangles are drawn.
            var dx = end.X - start.X;
            var dy = end.Y - start.Y;
            var len = (float)Math.Sqrt((double)(dx * dx + dy * dy));
            // A line within 1 px of horizontal is one 2 px tall bar centred on the start's Y. This
            // also covers a zero-length line, which then gets zero width and is dropped.
            if (Math.Abs(dy) < 1f) { Graphics.Rect(Math.Min(start.X, end.X), start.Y - 1f, Math.Abs(dx), 2f, color); return; }
            if (Math.Abs(dx) < 1f) { Graphics.Rect(start.X - 1f, Math.Min(start.Y, end.Y), 2f, Math.Abs(dy), color); return; }
            // Long lines are split into one segment per 3 px, between 2 and 64 segments. For
            // example, a 150 px line gives 50 segments and a 300 px line is capped at 64.
            var steps = (int)Math.Min(64f, Math.Max(2f, len / 3f));
            for (var i = 0; i < steps; i++) {
                var t = i / (float)steps;
                // Each segment starts at the smaller end of its step, is one step long plus 1 px,
                // and at least 2 px either way, so neighbouring segments overlap and leave no gaps.
                Graphics.Rect(start.X + dx * t + Math.Min(0f, dx / steps) - 1f, start.Y + dy * t + Math.Min(0f, dy / steps) - 1f, Math.Max(2f, Math.Abs(dx) / steps + 1f), Math.Max(2f, Math.Abs(dy) / steps + 1f), color);
            }
        }
        /// <summary>
        /// Draws the filled circle.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="color">The color.</param>
        public void DrawFilledCircle(Rage.Vector2 position, float radius, Color color) {
            // The disc is drawn as horizontal strips, one per 2 px of radius, between 4 and 32
            // strips. For example, a radius of 20 gives 10 strips, each 4 px tall.
            var rows = (int)Math.Min(32f, Math.Max(4f, radius / 2f));
            for (var i = 0; i < rows; i++) {
                // Each strip is measured at its middle height, i offset by 0.5, so the top and
                // bottom strips are not zero wide.
                var dy = -radius + 2f * radius * (i + 0.5f) / rows;
                // The negative value is clamped to 0 before the square root so rounding at the
                // edge cannot give NaN.
                var half = (float)Math.Sqrt((double)Math.Max(0f, radius * radius - dy * dy));
                Graphics.Rect(position.X - half, position.Y + dy - radius / rows, half * 2f, 2f * radius / rows, color);
            }
        }
        /// <summary>
        /// Draws the circle.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="color">The color.</param>
        public void DrawCircle(Rage.Vector2 position, float radius, Color color) {
            // The outline is 24 straight chords drawn with DrawLine, starting at angle 0 on the
            // right-hand side.
            var prev = new Rage.Vector2(position.X + radius, position.Y);
            for (var i = 1; i <= 24; i++) {
                // i runs up to 24 so the last chord ends back at angle 2π and closes the ring.
                var a = i * Math.PI * 2.0 / 24.0;
                var p = new Rage.Vector2(position.X + radius * (float)Math.Cos(a), position.Y + radius * (float)Math.Sin(a));
                DrawLine(prev, p, color);
                prev = p;
            }
        }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="bitmap">The <see cref="Bitmap"/>.</param>
        /// <param name="stride">The stride.</param>
        /// <param name="scan0">The scan0.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void DrawTexture(Bitmap bitmap, int stride, IntPtr scan0, float x, float y, float width, float height) { }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="position">The position.</param>
        /// <param name="positionOrigin">The position origin.</param>
        /// <param name="size">The size.</param>
        /// <param name="u1">The u1.</param>
        /// <param name="v1">The v1.</param>
        /// <param name="u2">The u2.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="rotation">The rotation.</param>
        /// <param name="rotationOrigin">The rotation origin.</param>
        public void DrawTexture(Texture texture, Vector2 position, Vector2 positionOrigin, Vector2 size, float u1, float v1, float u2, float v2, float rotation, Vector2 rotationOrigin) { }  
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="position">The position.</param>
        /// <param name="size">The size.</param>
        /// <param name="u1">The u1.</param>
        /// <param name="v1">The v1.</param>
        /// <param name="u2">The u2.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="rotation">The rotation.</param>
        /// <param name="rotationOrigin">The rotation origin.</param>
        public void DrawTexture(Texture texture, Vector2 position, Vector2 size, float u1, float v1, float u2, float v2, float rotation, Vector2 rotationOrigin) { }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="position">The position.</param>
        /// <param name="size">The size.</param>
        /// <param name="u1">The u1.</param>
        /// <param name="v1">The v1.</param>
        /// <param name="u2">The u2.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="rotation">The rotation.</param>
        public void DrawTexture(Texture texture, Vector2 position, Vector2 size, float u1, float v1, float u2, float v2, float rotation) { }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="position">The position.</param>
        /// <param name="u1">The u1.</param>
        /// <param name="v1">The v1.</param>
        /// <param name="u2">The u2.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="rotation">The rotation.</param>
        public void DrawTexture(Texture texture, Vector2 position, float u1, float v1, float u2, float v2, float rotation) { }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="u1">The u1.</param>
        /// <param name="v1">The v1.</param>
        /// <param name="u2">The u2.</param>
        /// <param name="v2">The v2.</param>
        public void DrawTexture(Texture texture, RectangleF rectangle, float u1, float v1, float u2, float v2) { }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="rectangle">The rectangle.</param>
        public void DrawTexture(Texture texture, RectangleF rectangle) { }
        /// <summary>
        /// Draws the texture.
        /// </summary>
        /// <param name="texture">The <see cref="Texture"/>.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void DrawTexture(Texture texture, float x, float y, float width, float height) { }
    }
}
