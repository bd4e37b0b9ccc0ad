using System.Drawing;

namespace Rage
{
    /// <summary>
    /// An image file to draw, with its size in pixels.
    /// </summary>
    public class Texture
    {
        public string FilePath { get; }
        public Size Size { get; }

        internal Texture(string filePath, Size size)
        {
            FilePath = filePath;
            Size = size;
        }
    }
}
