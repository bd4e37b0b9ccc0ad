using System;
using System.Windows.Forms;
namespace Rage {
    /// <summary>
    /// Event arguments for the keyboard events
    /// </summary>
    public class KeyEventArgs : EventArgs {
        /// <summary>
        /// Determines whether the key is up
        /// </summary>
        /// <returns>Returns true if the key is in the released state, returns false otherwise</returns>
        public bool IsUp {
            // Every member of these event arguments throws, so a handler cannot read the key or
            // its state.
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyEventArgs.IsUp isn't available yet");
            }
        }
        /// <summary>
        /// Determines whether the key is down
        /// </summary>
        /// <returns>Returns true if the key is in the pressed state, returns false otherwise</returns>
        public bool IsDown {
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyEventArgs.IsDown isn't available yet");
            }
        }
        /// <summary>
        /// Gets the key that triggered the event
        /// </summary>
        /// <returns>Returns the key that triggered the event</returns>
        public Keys Key {
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyEventArgs.Key isn't available yet");
            }
        }
    }
}
