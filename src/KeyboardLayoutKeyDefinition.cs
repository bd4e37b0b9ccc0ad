using System;
using System.Windows.Forms;
namespace Rage {
    /// <summary>
    /// Represents the key definition for a custom keyboard layout.
    /// </summary>
    public class KeyboardLayoutKeyDefinition {
        /// <summary>
        /// Gets or sets whether the key combination requires the alt key to be down.
        /// </summary>
        public bool RequiresAlt {
            // Every accessor in this class throws, so no definition can be read or stored.
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.RequiresAlt isn't available yet");
            }
            set {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.RequiresAlt isn't available yet");
            }
        }
        /// <summary>
        /// Gets or sets whether the key combination requires the control key to be down.
        /// </summary>
        public bool RequiresControl {
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.RequiresControl isn't available yet");
            }
            set {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.RequiresControl isn't available yet");
            }
        }
        /// <summary>
        /// Gets or sets whether the key combination requires the shiftkey to be down.
        /// </summary>
        public bool RequiresShift {
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.RequiresShift isn't available yet");
            }
            set {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.RequiresShift isn't available yet");
            }
        }
        /// <summary>
        /// Gets or sets the key to parse.
        /// </summary>
        public Keys Key {
            get {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.Key isn't available yet");
            }
            set {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition.Key isn't available yet");
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardLayoutKeyDefinition" /> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="requiresShift">if set to <c>true</c> shift is required.</param>
        /// <param name="requiresControl">if set to <c>true</c> control is required.</param>
        /// <param name="requiresAlt">if set to <c>true</c> alt is required.</param>
        public KeyboardLayoutKeyDefinition(Keys key, bool requiresShift, bool requiresControl, bool requiresAlt) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutKeyDefinition constructor isn't available yet"); }
    }
}
