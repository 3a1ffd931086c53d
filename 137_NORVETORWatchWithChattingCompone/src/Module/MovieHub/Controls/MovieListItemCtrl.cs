/*
 * A WPF button that carries a movie name as a bindable MovieName property, so item templates and
 * bindings can show it on each entry.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.MovieHub.Controls
{
    using System.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// 影片信息显示组件
    /// </summary>
    public class MovieListItemCtrl : Button
    {
        /// <summary>
        /// Registered without metadata, so MovieName starts as null and changes go through the
        /// dependency property system.
        /// </summary>
        public static readonly DependencyProperty MovieNameProperty =
            DependencyProperty.Register("MovieName", typeof(string), typeof(MovieListItemCtrl));

        /// <summary>
        /// 影片名
        /// </summary>
        public string MovieName
        {
            get
            {
                return (string)GetValue(MovieNameProperty);
            }
            set
            {
                SetValue(MovieNameProperty, value);
            }
        }
    }
}
