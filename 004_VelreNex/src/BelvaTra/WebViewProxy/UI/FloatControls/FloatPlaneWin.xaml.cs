/*
 * Owned window that hosts one UserControl in its grid for a FloatPanel, paints the grid background
 * and can be dragged with the left mouse button. Its mouse-down flag is read by the FloatPanel to
 * decide whether to snap this window into place or move the host window after it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BelvaTra.WebViewProxy.Args;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    /// <summary>
    /// FloatPlaneWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatPlaneWin : Window
    {
        private FloatPanel parentCtrl;
        private bool _mouseDown;
        /// <summary>
        /// The hosted panel; at most one is held at a time.
        /// </summary>
        private UserControl _panle;

        public FloatPlaneWin()
        {
            InitializeComponent();
        }

        ~FloatPlaneWin()
        {
            // Takes the panel out of the grid when the window is finalized, if both are still
            // referenced.
            if(_panle!=null && ParentGrid!=null)
            {
                ParentGrid.Children.Remove(_panle);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // After close, both references are null, so SetBkColor and the finalizer do nothing.
            _panle = null;
            ParentGrid = null;
        }
        public void SetPannel(UserControl panle)
        {
            try
            {
                // Adds only when no panel is held yet, the panel is non-null and SetFloatCtrl has
                // run. A different panel given later is ignored until RemovePannel.
                if (_panle == null && panle != null && parentCtrl != null)
                {
                    ParentGrid.Children.Add(panle);
                    _panle = panle;
                }
            }
            catch (Exception)
            {

            }
        }
        public void RemovePannel()
        {
            // Removing the panel also closes this window, so the same instance cannot host another
            // panel.
            if (_panle != null && parentCtrl != null)
            {
                ParentGrid.Children.Remove(_panle);
                _panle = null;
                this.Close();
            }
        }
        public void SetBkColor(Brush crBrush)
        {
            if (ParentGrid != null)
            {
                ParentGrid.Background = crBrush;
            }
        }

        public void SetFloatCtrl(FloatPanel ctrl)
        {
            parentCtrl = ctrl;
        }

        public bool IsMouseDown()
        {
            return _mouseDown;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    // DragMove blocks until release, so LocationChanged events during the drag see
                    // the flag set.
                    _mouseDown = true;
                    this.DragMove();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Cleared in finally, so the flag resets even if DragMove throws.
                _mouseDown = false;
            }
        }
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                _mouseDown = false;
            }
            catch (Exception)
            {

            }
        }
    }
}
