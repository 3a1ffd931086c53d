using System.Windows.Controls;
using Zenterix.Subscribe.Layout;

namespace Zenterix.Subscribe
{
    /// <summary>
    /// The entry the title layout (172 ViewLayout) calls with the grid that holds the follow button.
    /// </summary>
    public static class SubscribeImpl
    {
        public static void CreateCtrlView(Panel parent)
        {
            parent.Children.Add(new SubscribeCtrl());
        }
    }
}
