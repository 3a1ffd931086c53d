using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BelvaTra.UI.Controls.Pages
{
    /// <summary>
    /// Page bar. Click bubbles from the page buttons of its template; each button's Tag holds its
    /// one-based page number.
    /// </summary>
    public class Pagination : Control
    {
        public static readonly DependencyProperty PageIndexProperty =
            DependencyProperty.Register("PageIndex", typeof(int), typeof(Pagination), new PropertyMetadata(1));
        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public event RoutedEventHandler Click
        {
            add { AddHandler(ButtonBase.ClickEvent, value); }
            remove { RemoveHandler(ButtonBase.ClickEvent, value); }
        }

        public Pagination()
        {
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                if (e.OriginalSource is FrameworkElement page && int.TryParse(page.Tag?.ToString(), out int index))
                {
                    PageIndex = index;
                }
            }));
        }
    }
}
