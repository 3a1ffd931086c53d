/*
 * Shows one caller-supplied UserControl in a draggable WPF window by adding it to ParentGrid.
 * SetFloatCtrl must be called first, because SetPannel and RemovePannel do nothing while no
 * FloatPanel is stored. Only one panel is held at a time, so a new one is accepted only after
 * RemovePannel has cleared the previous one. Dragging works as in the image window, with
 * _mouseDown true while DragMove runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using BelvaTra.FloatCtrl;

namespace Zenterix.Recharge.FloatCtrl
{
    /// <summary>
    /// FloatPlaneWin.xaml 的交互逻辑
    /// </summary>
    public partial class FloatPlaneWin : Window
    {
        private FloatPanel parentCtrl = null;
        private bool _mouseDown = false;
        /// <summary>
        /// Holds the panel currently placed in ParentGrid, or null when none is shown. It decides
        /// whether SetPannel may add a panel and whether RemovePannel may remove one.
        /// </summary>
        private UserControl _panle = null;

        public FloatPlaneWin()
        {
            InitializeComponent();
        }

        ~FloatPlaneWin()
        {
            // The panel is detached only when the finalizer runs on the window's dispatcher
            // thread, since CheckAccess is false on any other thread.
            if(this.CheckAccess() && _panle != null && this.ParentGrid != null)
            {
                this.ParentGrid.Children.Remove(_panle);
            }
        }

        /// <summary>
        /// 设置显示面板
        /// </summary>
        /// <param name="panle"></param>
        public void SetPannel(UserControl panle)
        {
            try
            {
                // A second call while a panel is shown is ignored. The field is set after Add, so
                // if Add fails, the swallowed exception leaves it null.
                if (_panle == null && panle != null && parentCtrl != null)
                {
                    this.ParentGrid.Children.Add(panle);
                    _panle = panle;
                }
            }
            catch (Exception)
            {
            }

        }

        public void RemovePannel()
        {
            if (_panle != null && parentCtrl != null)
            {
                this.ParentGrid.Children.Remove(_panle);
                // Clearing the field lets SetPannel accept a new panel.
                _panle = null;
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
            this.parentCtrl = ctrl;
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

                if (e.ButtonState == (MouseButtonState.Pressed))
                {
                    this._mouseDown = true;
                    // Blocks until the button is released, so the flag covers exactly the drag.
                    this.DragMove();
                    this._mouseDown = false;
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);

                this._mouseDown = false;
            }
            catch (Exception)
            {
            }

        }
    }
}
