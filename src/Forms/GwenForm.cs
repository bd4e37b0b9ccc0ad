/*
 * Declares a Gwen-drawn window with a size, a position, two constructors, an overridable layout
 * hook and Show. Every member body throws NotImplementedException with a message naming that
 * member, so constructing a form, including through a subclass, fails before any layout or showing
 * can happen.
 */
using System;
using System.Drawing;

namespace Rage.Forms
{
    /// <summary>
    /// Represents a window on the Forms-system drawn by Gwen.
    /// </summary>
    public class GwenForm
    {
        public Size Size
        {
            get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm.Size isn't available yet");
            set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm.Size isn't available yet");
        }
        public Point Position
        {
            get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm.Position isn't available yet");
            set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm.Position isn't available yet");
        }
        public GwenForm(Type windowsFormsBase)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm constructor isn't available yet");
        }
        public GwenForm(string caption, int width, int height)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm constructor isn't available yet");
        }
        public virtual void InitializeLayout()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm.InitializeLayout isn't available yet");
        }
        public void Show()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: GwenForm.Show isn't available yet");
        }
    }
}
