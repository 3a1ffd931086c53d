using System;
using System.Windows;
using System.Windows.Controls;

namespace ObroLia
{
    public enum SoftRender
    {
        SoftwareRenderNone = 0,
        SoftwareRenderForce = 1,
    }

    public enum HitFilterOption
    {
        DisableMouseHitHandler = 0,
        EnableMouseHitHandler = 1,
    }

    public enum NoActivateOption
    {
        DisableNoActivateHandler = 0,
        EnableNoActivateHandler = 1,
    }

    /// <summary>
    /// Hosts the content an effect draws where the window compositor can't (Windows 7, several
    /// monitors); the content is shown in this control, the options say how it renders and
    /// takes the mouse.
    /// </summary>
    public class SyncChromeCtrl : ContentControl
    {
        private Window _owner;

        public SyncChromeCtrl(Window owner)
        {
            _owner = owner;
            Loaded += (s, e) => WindowInitialized?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler WindowInitialized;

        public int SoftwareRender { get; set; }

        public int HitFilterOption
        {
            get { return IsHitTestVisible ? 0 : 1; }
            set { IsHitTestVisible = value == 0; }
        }

        public int NoActivateOption
        {
            get { return Focusable ? 0 : 1; }
            set { Focusable = value == 0; }
        }

        public Window Owner => _owner;

        public void SetDisplayContent(UIElement content)
        {
            Content = content;
        }

        public void SetOwner(Window owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Called by 096's SyncChromeWindow (built in 004) once the window holding the content has loaded.
        /// </summary>
        public void PopupWindowFinish()
        {
            WindowInitialized?.Invoke(this, EventArgs.Empty);
        }
    }
}
