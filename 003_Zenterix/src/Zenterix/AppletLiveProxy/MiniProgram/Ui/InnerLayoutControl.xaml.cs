/*
 * Hosts at most one RpcControl inside the Layout panel and keeps it the same size as this control.
 * InsertRpcControl adds the control, pins it to the top left with no margin, sizes it to the
 * current actual size and sends message 7 with a ResizeEventArgs. Each later size change repeats
 * the sizing and the message. The methods that take an id act only when the held control's
 * InternalId matches, so calls for other ids do nothing. Clean and RemoveRpcControl detach the
 * held control from Layout. OnLayoutChangeTimer forwards the current size to it on the UI thread.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI;
using VelreNex.Applet;
using Size = System.Windows.Size;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    /// <summary>
    /// InnerLayoutControl.xaml 的交互逻辑
    /// </summary>
    public partial class InnerLayoutControl : UserControl
    {
        public string _innerGuid = "";
        /// <summary>
        /// Null until InsertRpcControl runs, and null again after RemoveRpcControl or Clean. The
        /// handlers check it before use.
        /// </summary>
        public RpcControl _innerCtrl;

        public InnerLayoutControl(string innerGuid)
        {
            InitializeComponent();
            _innerGuid = innerGuid;

            Loaded += OnLayoutLoaded;
            SizeChanged += OnLayoutSizeChanged;
        }

        private void OnLayoutSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var newSize = new Size(ActualWidth, ActualHeight);
            if (_innerCtrl != null)
            {
                ((FrameworkElement) _innerCtrl).Width = ActualWidth;
                ((FrameworkElement) _innerCtrl).Height = ActualHeight;
                // Sizes are truncated to int, so a width of 300.7 is sent as 300.
                _innerCtrl.SendMessage(7, new ResizeEventArgs() {iWidth = (int) ActualWidth, iHeight = (int) ActualHeight});
            }
        }

        private void OnLayoutLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sizing uses ActualWidth and ActualHeight, which are 0 before this control has been laid
        /// out. Later SizeChanged events send the real size.
        /// </summary>
        public void InsertRpcControl(RpcControl rpcControl)
        {
            Layout.Children.Add(rpcControl);
            ((RpcControl) rpcControl).SetVisable(true);
            _innerCtrl = rpcControl;
            // Gives the control a reference back to this layout.
            rpcControl.SetInnerLayout(this);
            ((FrameworkElement)rpcControl).SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left);
            ((FrameworkElement)rpcControl).SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top);
            ((FrameworkElement)rpcControl).Margin = new Thickness(0, 0, 0, 0);

            ((FrameworkElement) rpcControl).Width = ActualWidth;
            ((FrameworkElement) rpcControl).Height = ActualHeight;

            rpcControl.SendMessage(0x07, new ResizeEventArgs()
            {
                iWidth = (int) ActualWidth,
                iHeight = (int) ActualHeight,
            });
        }

        public bool IsHaveControl(long id)
        {
            if (_innerCtrl == null)
            {
                return false;
            }

            return _innerCtrl.InternalId == id;
        }

        public void RemoveRpcControl(long id)
        {
            // With no control held, the null-conditional yields null, which never equals a long,
            // so nothing happens.
            if (_innerCtrl?.InternalId == id)
            {
                Layout.Children.Remove(_innerCtrl);
                _innerCtrl = null;
            }
        }

        public void SetLayout(long id, SetLayoutArgs setLayout)
        {
            if (_innerCtrl?.InternalId == id)
            {
                _innerCtrl?.SetLayout(setLayout);
            }
        }

        public void DoCursorChanged(long id, CursorChangedArgs setLayout)
        {
            if (_innerCtrl?.InternalId == id)
            {
                _innerCtrl?.SetCursorChanged(setLayout.iCursorType);
            }
        }

        public void Clean()
        {
            if (_innerCtrl != null)
            {
                Layout.Children.Remove((UIElement) _innerCtrl);
                _innerCtrl = null;
            }
        }


        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, so the work is posted to the UI
        /// thread before ActualWidth is read. Exceptions are logged rather than left to escape.
        /// </summary>
        public void OnLayoutChangeTimer(object source, ElapsedEventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var newSize = new Size(ActualWidth, ActualHeight);

                    _innerCtrl?.OnLayoutChange(new System.Windows.Size(ActualWidth, ActualHeight));
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.ToString() ?? "");
                }
            });
        }
    }
}
