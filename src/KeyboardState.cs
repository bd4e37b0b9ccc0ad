using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Rage {
    /// <summary>
    /// Snapshot of the current keyboard state, made available to a plugin once per tick.
    /// </summary>
    public class KeyboardState {
        /// <summary>
        /// Pressed keys are captured once when the object is built, so later queries all see that
        /// same moment.
        /// </summary>
        private readonly Keys[] m_down;
        /// <summary>Initializes the keyboard state.</summary>
        public KeyboardState() {
            // A new KeyboardState must be built to see newer input.
            m_down = Host.KeysDownNow();
        }
        /// <summary>Determines whether the key is down</summary>
        /// <param name="key">The key to check</param>
        /// <returns>Returns true if the key is in the pressed state, returns false otherwise</returns>
        public bool IsDown(Keys key) => Enumerable.Contains(m_down, key & Keys.KeyCode);
        /// <summary>Determines whether the key is up</summary>
        /// <param name="key">The key to check</param>
        /// <returns>Returns true if the key is in the released state, returns false otherwise</returns>
        public bool IsUp(Keys key) => !IsDown(key);
        /// <summary>Determines whether the alt key is down</summary>
        /// <returns>Returns true if the alt key is in the pressed state, returns false otherwise</returns>
        public bool IsAltDown => IsDown(Keys.Menu) || IsDown(Keys.LMenu) || IsDown(Keys.RMenu);
        /// <summary>Determines whether the shift key is down</summary>
        /// <returns>Returns true if the shift key is in the pressed state, returns false otherwise</returns>
        public bool IsShiftDown => IsDown(Keys.ShiftKey) || IsDown(Keys.LShiftKey) || IsDown(Keys.RShiftKey);
        /// <summary>Determines whether the control key is down</summary>
        /// <returns>Returns true if the control key is in the pressed state, returns false otherwise</returns>
        public bool IsControlDown => IsDown(Keys.ControlKey) || IsDown(Keys.LControlKey) || IsDown(Keys.RControlKey);
        /// <summary>Determines whether the capslock key is down</summary>
        /// <returns>Returns true if the capslock key is in the pressed state, returns false otherwise</returns>
        public bool IsCapsLockDown => IsDown(Keys.Capital);
        /// <summary>Gets all the keys pressed during the current tick.</summary>
        /// <returns>Returns a list containing all the keys pressed during the current tick</returns>
        public ICollection<Keys> PressedKeys => Host.KeysPressedThisTick();
        /// <summary>Gets all the keys released during the current tick.</summary>
        /// <returns>Returns a list containing all the keys released during the current tick</returns>
        public ICollection<Keys> ReleasedKeys => Host.KeysReleasedThisTick();
        /// <summary>Gets all the keys currently down.</summary>
        /// <returns>Returns a list containing all the keys currently down</returns>
        public ICollection<Keys> AllKeys => m_down.ToList();
    }
}
