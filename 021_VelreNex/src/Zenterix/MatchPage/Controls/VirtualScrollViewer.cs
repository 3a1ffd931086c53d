/*
 * Extends ScrollViewer so that each scroll change it handles is raised again as a bubbling
 * RealScrollChanged routed event carrying the vertical change. Ancestors can listen for that one
 * event. Its argument type, RouteScrollChangedEventArgs, is shared with VirtualizingWrapPanelEx,
 * whose scroll events use the same Offset field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;

namespace Zenterix.MatchPage.Controls
{
   /*========================================================================
   滚轮动作事件应该模拟的。直接调用MeasureOverride计算不知道为什么不刷新,
   所以滚轮动作都触发事件,进行状态改变（vOffset属性不变化）
    ========================================================================*/

    public class VirtualScrollViewer : ScrollViewer
    {
        static VirtualScrollViewer()
        {
            // Makes default style lookup use this type's key instead of ScrollViewer's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(VirtualScrollViewer), new FrameworkPropertyMetadata(typeof(VirtualScrollViewer)));
        }
        public static readonly RoutedEvent RealScrollChangedEvent = EventManager.RegisterRoutedEvent("RealScrollChanged", RoutingStrategy.Bubble, typeof(EventHandler<RouteScrollChangedEventArgs>), typeof(VirtualScrollViewer));

        public event RoutedEventHandler RealScrollChanged
        {
            add { AddHandler(RealScrollChangedEvent, value); }
            remove { RemoveHandler(RealScrollChangedEvent, value); }
        }
        protected override void OnScrollChanged(ScrollChangedEventArgs e)
        {
            base.OnScrollChanged(e);
            RouteScrollChangedEventArgs realArgs = new RouteScrollChangedEventArgs(RealScrollChangedEvent, this);
            // Offset carries the change, not the position: scrolling from 200 to 260 sends 60.
            realArgs.Offset = e.VerticalChange;
            RaiseEvent(realArgs);
        }

    }
}
