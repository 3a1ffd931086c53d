/*
 * Raises a bubbling RealScrollChanged event after every ScrollChanged of this scroll viewer, so
 * ancestors can react to its scrolling through an ordinary routed handler.
 */
using System;
using System.Windows;

namespace Zenterix.HomePageEx2.UI
{
    public class RouteScrollChangedEventArgs : RoutedEventArgs
    {
        public RouteScrollChangedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }

        /// <summary>
        /// Copied from ScrollChangedEventArgs.VerticalChange: the vertical change of that scroll
        /// step, negative when scrolling up, not the absolute position.
        /// </summary>
        public double Offset { get; set; }
    }
    public class VirtualScrollViewer : System.Windows.Controls.ScrollViewer
    {
        public static readonly RoutedEvent RealScrollChangedEvent =
             EventManager.RegisterRoutedEvent("RealScrollChanged", RoutingStrategy.Bubble, typeof(EventHandler<RouteScrollChangedEventArgs>), typeof(VirtualScrollViewer));
        public event RoutedEventHandler RealScrollChanged
        {
            add { AddHandler(RealScrollChangedEvent, value); }
            remove { RemoveHandler(RealScrollChangedEvent, value); }
        }

        static VirtualScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VirtualScrollViewer), new FrameworkPropertyMetadata(typeof(VirtualScrollViewer)));
        }

        protected override void OnScrollChanged(System.Windows.Controls.ScrollChangedEventArgs e)
        {
            // Base handling runs first, then the routed copy is raised from this viewer.
            base.OnScrollChanged(e);
            var e2 = new RouteScrollChangedEventArgs(RealScrollChangedEvent, this);
            e2.Offset = e.VerticalChange;
            RaiseEvent(e2);
        }
    }
}
