/*
 * Creates the InformationView on the first call and returns that same instance on every later
 * call.
 */
using Zenterix.MessageBus;
using System.Windows;

namespace Zenterix.WatchFrame.InformationView
{
    public class Impl
    {
        private static InformationView _interactiveView;

        public static FrameworkElement CreateView()
        {
            return _interactiveView ?? (_interactiveView = new InformationView());
        }
    }
}
