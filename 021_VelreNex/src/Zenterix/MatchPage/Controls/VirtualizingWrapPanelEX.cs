/*
 * Defines two routed-event argument types and a wrapping virtualizing panel that reports scroll
 * requests and extent changes as bubbling routed events. The wheel and page methods here do not
 * move the panel. Each builds a RouteScrollChangedEventArgs with a signed offset and raises
 * VirtualScrollChanged, so handlers up the tree receive the intended offset. During measure the
 * panel can raise ExtentHeightChanged carrying the extent height plus 10.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using BelvaTra.UI.Controls.VirtualizingWrapPanel;

namespace Zenterix.MatchPage.Controls
{
   /*========================================================================
   滚轮动作事件应该模拟的。直接调用MeasureOverride计算不知道为什么不刷新,
   所以滚轮动作都触发事件,进行状态改变（vOffset属性不变化）
  ========================================================================*/

    public class RouteScrollChangedEventArgs : RoutedEventArgs
    {
        public RouteScrollChangedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
        /// <summary>
        /// A signed vertical amount: the panel's wheel and page methods set negative values for
        /// upward moves and positive values for downward moves.
        /// </summary>
        public double Offset { get; set; }
    }
    public class ExtentHeightChangedEventArgs : RoutedEventArgs
    {
        public ExtentHeightChangedEventArgs(RoutedEvent routedEvent, object source)
           : base(routedEvent, source)
        {
        }
        public double ExtentHeight { get; set; }
    }
    /// <summary>
    /// Re-listing IScrollInfo makes the public methods declared here, such as MouseWheelUp and
    /// PageDown, the interface implementations. A ScrollViewer calling through IScrollInfo
    /// therefore reaches these methods rather than the base versions.
    /// </summary>
    public class VirtualizingWrapPanelEx : VirtualizingWrapPanel,IScrollInfo
    {
        public static readonly RoutedEvent VirtualScrollChangedEvent = EventManager.RegisterRoutedEvent("VirtualScrollChanged", RoutingStrategy.Bubble, typeof(EventHandler<RouteScrollChangedEventArgs>), typeof(VirtualizingWrapPanelEx));

        public event RoutedEventHandler VirtualScrollChanged
        {
            add { AddHandler(VirtualScrollChangedEvent, value); }
            remove { RemoveHandler(VirtualScrollChangedEvent, value); }
        }
        public static readonly RoutedEvent ExtentHeightChangedEvent = EventManager.RegisterRoutedEvent("ExtentHeightChanged", RoutingStrategy.Bubble, typeof(EventHandler<ExtentHeightChangedEventArgs>), typeof(VirtualizingWrapPanelEx));
        public event RoutedEventHandler ExtentHeightChanged
        {
            add { AddHandler(ExtentHeightChangedEvent, value); }
            remove { RemoveHandler(ExtentHeightChangedEvent, value); }
        }

        /// <summary>
        /// Last extent height raised in ExtentHeightChanged, already including the added 10; starts
        /// at 0.
        /// </summary>
        private double ExtentHeight_WP = 0;

        public void MouseWheelUp()
        {
            RouteScrollChangedEventArgs e = new RouteScrollChangedEventArgs(VirtualScrollChangedEvent, this);
            // MouseWheelDelta comes from the base panel: with a delta of 48, up sends -48 and down
            // sends 48.
            e.Offset = -MouseWheelDelta;
            RaiseEvent(e);
        }
        public void MouseWheelDown()
        {
            RouteScrollChangedEventArgs e = new RouteScrollChangedEventArgs(VirtualScrollChangedEvent, this);
            e.Offset = MouseWheelDelta;
            RaiseEvent(e);
        }
        public void PageUp()
        {
            RouteScrollChangedEventArgs e = new RouteScrollChangedEventArgs(VirtualScrollChangedEvent, this);
            // In pixel mode a page is one viewport, so with ViewportHeight 600, PageUp sends -600
            // and PageDown sends 600. Other units use the base panel's page amounts as returned.
            e.Offset = ScrollUnit == ScrollUnit.Pixel ? -ViewportHeight : GetPageUpScrollAmount();
            RaiseEvent(e);
        }
        public void PageDown()
        {
            RouteScrollChangedEventArgs e = new RouteScrollChangedEventArgs(VirtualScrollChangedEvent, this);
            e.Offset = ScrollUnit == ScrollUnit.Pixel ? ViewportHeight : GetPageDownScrollAmount();
            RaiseEvent(e);
        }
        public void SetVerticalOffset(double offset)
        {
            RouteScrollChangedEventArgs e = new RouteScrollChangedEventArgs(VirtualScrollChangedEvent, this);
            e.Offset = offset;
            // Unlike the wheel and page methods, this one moves the panel directly through the
            // base implementation.
            base.SetVerticalOffset(offset);
        }
        /// <summary>
        /// Returns the requested rectangle unchanged and scrolls nothing, so bring-into-view
        /// requests do not move the panel.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return rectangle;
        }


        protected override System.Windows.Size MeasureOverride(Size availableSize)
        {
            availableSize = base.MeasureOverride(availableSize);
            if (ExtentHeight_WP != ExtentHeight)
            {
                // The reported height is the extent plus 10, so an extent of 500 is sent as 510.
                ExtentHeight_WP = ExtentHeight + 10;
                ExtentHeightChangedEventArgs e = new ExtentHeightChangedEventArgs(ExtentHeightChangedEvent, this);
                e.ExtentHeight = ExtentHeight_WP;
                RaiseEvent(e);
            }
            return availableSize;
        }
    }
}
