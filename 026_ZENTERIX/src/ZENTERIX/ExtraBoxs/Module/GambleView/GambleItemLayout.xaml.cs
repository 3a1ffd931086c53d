/*
 * Shows one gamble entry bound to a LocalGambleInfo: two progress bars, ProA and ProB, sized by
 * the entry's UnitAPeanum and UnitBPeanum, and a button that opens an OpenGambleWnd popup just
 * above it. Loaded subscribes once to the host window's LocationChanged and to the singleton
 * GambleViewModel's RefreshEvent, and Unloaded removes both. Each refresh redraws the bars, and
 * moving the host window closes an open popup. The popup is kept in OpenWnd so that a later open
 * or move can close it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.GambleView.Model;
using BelvaTra.Log;
using BelvaTra.UI.Wnd;

namespace Zenterix.ExtraBoxs.Module.GambleView
{
    public partial class GambleItemLayout
    {
        /// <summary>
        /// The popup currently open from this item, or null; ShowOpenGambleWnd and
        /// MainWnd_LocationChanged close it and clear it.
        /// </summary>
        private OpenGambleWnd OpenWnd = null;
        /// <summary>
        /// True from the Loaded that subscribed until the next Unloaded, so repeated Loaded events
        /// do not add duplicate handlers.
        /// </summary>
        private bool IsInit = false;

        public GambleItemLayout()
        {
            InitializeComponent();
        }

        #region Event
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again after the control is re-attached; the flag limits the
                // subscriptions to one set, while btnLayout.Init and UpdateProgress below still
                // run on every load.
                if (!IsInit)
                {
                    IsInit = true;
                    // Window.GetWindow returns null when the control is not in a window yet, and
                    // then no move handling is hooked.
                    var wnd = Window.GetWindow(this);
                    if (null != wnd)
                    {
                        wnd.LocationChanged += MainWnd_LocationChanged;
                    }
                    ViewModel.GambleViewModel.Instance.RefreshEvent += GambleItemLayout_RefreshEvent;
                }
                this.btnLayout.Init(this);
                UpdateProgress();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void GambleItemLayout_RefreshEvent()
        {
            UpdateProgress();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only undoes subscriptions made by Loaded; clearing the flag lets a later Loaded
                // subscribe again.
                if (IsInit)
                {
                    IsInit = false;
                    var wnd = Window.GetWindow(this);
                    if (null != wnd)
                    {
                        wnd.LocationChanged -= MainWnd_LocationChanged;
                    }
                    ViewModel.GambleViewModel.Instance.RefreshEvent -= GambleItemLayout_RefreshEvent;
                }              
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // The popup is placed in screen coordinates, so any move of the host window closes
                // a visible one rather than leaving it away from its button.
                if (null != OpenWnd && OpenWnd.IsVisible)
                {
                    OpenWnd.Close();
                    OpenWnd = null;
                }
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void OpenGambleBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The anchor is the horizontal middle of OpenBtn's top edge, in screen
                // coordinates; unit 0 is passed on to OpenGambleWnd.Init.
                var pt = OpenBtn.PointToScreen(new Point(OpenBtn.ActualWidth / 2, 0));
                ShowOpenGambleWnd(0, pt);
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }
        #endregion

        #region Function
        /// <summary>
        /// Public, so other callers can open the popup with their own unit and anchor point; it
        /// does nothing when the DataContext is not a LocalGambleInfo.
        /// </summary>
        public void ShowOpenGambleWnd(int unit, Point pt)
        {
            try
            {
                if(!(this.DataContext is LocalGambleInfo model))
                {
                    return;
                }
                
                // A visible popup is closed first, so the check below always passes and every call
                // builds a new OpenGambleWnd owned by the host window.
                if (null != OpenWnd && OpenWnd.IsVisible)
                {
                    OpenWnd.Close();
                    OpenWnd = null;
                }
                var mainWnd = Window.GetWindow(this);
                if (null == OpenWnd || !OpenWnd.IsVisible)
                {
                    OpenWnd = new OpenGambleWnd();
                    OpenWnd.Owner = mainWnd;
                }
                // The screen point is divided by the value DPIHelper returns before placing the
                // window; e.g. pt.X 600 with a value of 1.5 gives Left 400 - 126 = 274, and Top
                // puts the popup's bottom edge 2 units above the anchor.
                var dpi = DPIHelper.GetDpiFromVisual(this);
                OpenWnd.Left = pt.X / dpi - 126;
                OpenWnd.Top = pt.Y / dpi - OpenWnd.Height - 2;
                OpenWnd.Init(model, unit);
                OpenWnd.Show();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void UpdateProgress()
        {
            try
            {
                if(!(this.DataContext is LocalGambleInfo model))
                {
                    return;
                }

                // Both bars share the sum as their maximum, so each shows its side's share; e.g.
                // 30 and 10 give Maximum 40, ProA at 30 and ProB at 10. When the sum is 0 the
                // maxima keep their previous values.
                var total = System.Convert.ToDouble(model.UnitAPeanum + model.UnitBPeanum);
                if (total > 0)
                {
                    this.ProA.Maximum = total;
                    this.ProB.Maximum = total;
                }
                // A negative count leaves that bar untouched; setting 0 first forces a value
                // change, and so ValueChanged, even when the new count equals the current non-zero
                // value.
                if (model.UnitAPeanum >= 0)
                {
                    this.ProA.Value = 0;
                    this.ProA.Value = System.Convert.ToDouble(model.UnitAPeanum);
                }
                if (model.UnitBPeanum >= 0)
                {
                    this.ProB.Value = 0;
                    this.ProB.Value = System.Convert.ToDouble(model.UnitBPeanum);
                }
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }
        #endregion
    }
}
