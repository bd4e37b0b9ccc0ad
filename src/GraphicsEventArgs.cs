using System;
using Rage.Native;
namespace Rage {
    /// <summary>
    /// Event arguments that provide a <see cref="Graphics"/> for drawing.
    /// </summary>
    public sealed class GraphicsEventArgs : EventArgs {
        /// <summary>
        /// The instance is fixed when the arguments are built and is shared with every handler that
        /// receives them.
        /// </summary>
        private readonly Graphics m_graphics;
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsEventArgs"/> class.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        public GraphicsEventArgs(Graphics graphics) {
            this.m_graphics = graphics;
        }
        /// <summary>
        /// Gets the <see cref="Graphics"/>.
        /// </summary>
        public Graphics Graphics => this.m_graphics;
    }
}
