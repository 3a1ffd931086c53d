/*
 * Provides a borderless, transparent window outside the taskbar that hosts one UIElement inside an
 * internal Grid and is paired with a SyncChromeCtrl. The software-rendering, hit pass-through and
 * no-activate settings are only stored before the window loads. OnLoaded then applies the stored
 * values and calls PopupWindowFinish on the paired control, so SetSyncPopupCtrl must come before
 * the window loads. After load, hit pass-through and no-activate are applied only when their value
 * changes, while the rendering mode is applied on every call. The current DPI scale is kept in
 * _dDpiScale.
 */
using System;
using BelvaTra.Log;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Interop;
using BelvaTra.UI.Wnd;

namespace ObroLia
{
    public class SyncChromeWindow : ChromeTransparentWindow
    {
        private UIElement _userCtrl = null;
        private Grid _mainGrid = new Grid();
        private SyncChromeCtrl _syncPopupCtrl;
        private bool _isOnLoad;
        private bool _isUseSoftwareRender = false;
        /// <summary>
        /// Pending or current hit pass-through setting; OnLoaded applies it when true.
        /// </summary>
        private bool _isHitFifterOption = false;
        private bool _isNoActivate = false;

        public SyncChromeWindow()
        {
            Title = " ";
            ShowInTaskbar = false;
            WindowStyle = WindowStyle.None;
            AddChild(_mainGrid);
            Loaded += OnLoaded;
        }

        public void printDpi(string str)
        {
            // Refreshes the stored DPI scale from the window; the string argument is not used.
            _dDpiScale = DPIHelper.GetDpiFromVisual(this);
        }

        private void OnLoaded(object sender, RoutedEventArgs e) 
        {
            // The window starts at 1x1 pixels, and its content size is set elsewhere.
            Width = 1;
            Height = 1;

            _isOnLoad = true;

            if (_isUseSoftwareRender) 
            {
                SetSoftwareRender(true);
            }
            if (_isHitFifterOption) 
            {
                SetHitPenetrate();
            }
            if (_isNoActivate)
            {
                SetNoActivate();
            }

            _syncPopupCtrl.PopupWindowFinish();
        }

        /// <summary>
        /// DPI scale of this window, refreshed in OnDpiChanged and printDpi.
        /// </summary>
        public double _dDpiScale = 1;
        protected override void OnDpiChanged(DpiScale oldDpi,DpiScale newDpi)
        {
            _dDpiScale = DPIHelper.GetDpiFromVisual(this);
        }

        public void SetSoftwareRender(bool isUseSoftwareRender) 
        {
            if (!_isOnLoad) 
            {
                _isUseSoftwareRender = isUseSoftwareRender;
                return;
            }

            // Switches the HWND's composition target between SoftwareOnly and Default, and writes
            // it only when the mode differs.
            var _mainSource = PresentationSource.FromVisual(_syncPopupCtrl);
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;

            if (hwndSource != null) {
                var hdl = hwndSource.CompositionTarget;
                if (hdl != null)
                {
                    if (isUseSoftwareRender)
                    {
                        if (hdl.RenderMode != RenderMode.SoftwareOnly)
                        {
                            hdl.RenderMode = RenderMode.SoftwareOnly;
                        }
                    }
                    else
                    {
                        if (hdl.RenderMode == RenderMode.SoftwareOnly)
                        {
                            hdl.RenderMode = RenderMode.Default;
                        }
                    }
                }
            }          
        }

        public void SetHitFifter(bool hitFifterOption) 
        {
            if (!_isOnLoad)
            {
                _isHitFifterOption = hitFifterOption;
                return;
            }

            // After load, the setting is applied only when it changes, so repeated calls with the
            // same value do nothing.
            if (_isHitFifterOption != hitFifterOption) 
            {
                _isHitFifterOption = hitFifterOption;
                if (_isHitFifterOption) 
                {
                    SetHitPenetrate();
                }
                else 
                {
                    SetHitNotPenetrate();
                }
            }
        }

        public void SetNoActivateOption(bool isNoActivate) 
        {
            if (!_isOnLoad) 
            {
                _isNoActivate = isNoActivate;
                return;
            }

            if (_isNoActivate != isNoActivate) 
            { 
                _isNoActivate = isNoActivate;
                if (_isNoActivate) {
                    SetNoActivate();
                }
                else 
                {
                    SetCanActivate();
                }
            }
        }

        /// <summary>
        /// Replaces any previous content with the given element; null leaves the grid empty.
        /// Exceptions from the grid are swallowed.
        /// </summary>
        public void SetDisplayContent(UIElement userCtrl)
        {
            try
            {
                RemoveDisplayContent();

                if (userCtrl != null)
                {
                    _userCtrl = userCtrl;
                    _mainGrid.Children.Add(_userCtrl);
                }
            }
            catch (Exception)
            {
            }
        }

        public void RemoveDisplayContent()
        {
            try
            {
                if (_userCtrl != null)
                {
                    _mainGrid.Children.Remove(_userCtrl);
                    _userCtrl = null;
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetSyncPopupCtrl(SyncChromeCtrl ctrl)
        {
            _syncPopupCtrl = ctrl;
        }

        /// <summary>
        /// These forward to the base window's Show and Hide.
        /// </summary>
        public void Hide() 
        {
            base.Hide();
        }

        public void Show() 
        {
            base.Show();
        }
    }
}
