/*
 * A UserControl for one layer, identified by level and type, that holds any number of RpcControls
 * keyed by a long id inside its Layout panel. Each inserted control gets a Panel ZIndex from its
 * own LayoutLevel and starts hidden. Removal calls Destory on the control before detaching it.
 * Size changes restart a one-shot 1000 ms timer, so a run of resizes produces one OnLayoutChange
 * per child about a second after the last one, while the Layout clip is updated at once.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VelreNex.Applet;
using BelvaTra.UI;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// LayoutMangerControl.xaml 的交互逻辑
    /// </summary>
    public partial class LayoutMangerControl : UserControl
    {
        private int _LayoutLevel;
        private int _LayoutType;
        private RpcSynchronizedCtrl _rpcSyncWindowCtrl;

        public LayoutMangerControl(int layoutLevel = 0, int layoutType = 0)
        {
            InitializeComponent();
            _LayoutLevel = layoutLevel;
            _LayoutType = layoutType;

            Loaded += OnLayoutLoaded;
            SizeChanged += LayoutSizeChanged;
            // With AutoReset off, the timer fires once per Start.
            _layoutChangeTimer.AutoReset = false;
            _layoutChangeTimer.Elapsed += OnLayoutChangeTimer;

            // Only a layer built with level 9999 gets an RpcSynchronizedCtrl for its type, added
            // to Layout before any RpcControl.
            if (layoutLevel == 9999)
            {
                _rpcSyncWindowCtrl = new RpcSynchronizedCtrl(layoutType);
                Layout.Children.Add(_rpcSyncWindowCtrl);
            }
        }

        public int GetLayoutType()
        {
            return _LayoutType;
        }

        public int GetLayoutLevel()
        {
            return _LayoutLevel;
        }


        /// <summary>
        /// On load, pushes the current size to every held control at once, without waiting for the
        /// timer.
        /// </summary>
        private void OnLayoutLoaded(object sender, RoutedEventArgs e)
        {
            var newSize = new Size(ActualWidth, ActualHeight);

            foreach (var kvp in _layoutContainerDict)
            {
                kvp.Value.OnLayoutChange(new Size(ActualWidth, ActualHeight));
            }
        }

        private Dictionary<long, RpcControl> _layoutContainerDict = new Dictionary<long, RpcControl>();

        private System.Timers.Timer _layoutChangeTimer = new System.Timers.Timer(1000);

        public void OnLayoutChangeTimer(object source, ElapsedEventArgs e)
        {
            // Elapsed runs on a pool thread. Posting to the UI thread means ActualWidth and the
            // dictionary are read there, and exceptions are logged.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    Size newSize = new Size(ActualWidth, ActualHeight);
                    foreach (var kvp in _layoutContainerDict)
                    {
                        kvp.Value.OnLayoutChange(new Size(ActualWidth, ActualHeight));
                    }
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.ToString() ?? "");
                }
            });
        }

        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            try
            {
                // Equal PixelsPerDip means the scale did not change, so nothing is done.
                if (oldDpi.PixelsPerDip == newDpi.PixelsPerDip)
                    return;

                // Width is raised by one and restored, so the net value is unchanged. If Width was
                // never set it stays NaN through both steps.
                Width += 1;
                Width -= 1;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        private void LayoutSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Stop followed by Start restarts the 1000 ms count, so the timer fires only after
                // a full second with no resize.
                if(_layoutChangeTimer.Enabled)
                {
                    _layoutChangeTimer.Stop();
                }

                _layoutChangeTimer.Start();

                // The clip matches the new size, so children are not drawn outside the layer's
                // bounds.
                _clipRect.Rect = new Rect(0, 0, e.NewSize.Width, e.NewSize.Height);
                Layout.Clip = _clipRect;
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.ToString() ?? "");
            }
        }

        public void InsertRpcControl(long id, RpcControl rpcControl)
        {
            Layout.Children.Add(rpcControl);

            // ZIndex orders children within this layer by each control's own LayoutLevel.
            rpcControl.SetValue(Panel.ZIndexProperty, rpcControl.LayoutLevel);

            // Starts hidden, unlike InnerLayoutControl, which shows its control as soon as it is
            // inserted.
            rpcControl.SetVisable(false);

            _layoutContainerDict[id] = rpcControl;
            rpcControl.SetLayoutManger(this);
        }

        public bool IsHaveControl(long id)
        {
            return _layoutContainerDict.ContainsKey(id);
        }

        public void RemoveRpcControl(long id)
        {
            if (_layoutContainerDict.ContainsKey(id))
            {
                var child = _layoutContainerDict[id];
                // An id mapped to null is kept and not removed.
                if (child != null)
                {
                    child.Destory();
                    Layout.Children.Remove(child);
                    _layoutContainerDict.Remove(id);
                }
            }
        }

        public void SetLayout(long id, SetLayoutArgs setLayout)
        {
            if (_layoutContainerDict.ContainsKey(id))
            {
                _layoutContainerDict[id]?.SetLayout(setLayout);
            }
        }

        public void DoCursorChanged(long id, CursorChangedArgs setLayout)
        {
            if (_layoutContainerDict.ContainsKey(id))
            {
                _layoutContainerDict[id]?.SetCursorChanged(setLayout.iCursorType);
            }
        }

        private RectangleGeometry _clipRect = new RectangleGeometry(new Rect(0, 0, 0, 0));


    }
}
