using System.Windows;
using System.Windows.Controls;

namespace BelvaTra.UILibrary.Helper
{
    public static class ViewMgr
    {
        /// <summary>
        /// Shows the one instance of a view as the only child of the container, taking it out of
        /// the panel that held it before.
        /// </summary>
        public static void GoInstanceView(this Panel container, UIElement view)
        {
            if (container == null || view == null)
            {
                return;
            }
            if (container.Children.Count == 1 && container.Children[0] == view)
            {
                return;
            }
            var oldParent = (view as FrameworkElement)?.Parent as Panel;
            oldParent?.Children.Remove(view);
            container.Children.Clear();
            container.Children.Add(view);
        }
    }
}
