/*
 * Code-behind for the movie hub window: it creates its MovieHubVM with itself as owner, requests
 * the first page once loaded, lets the window be dragged with the left button, and turns
 * pagination clicks into page requests.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.MovieHub
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using BelvaTra.Log;

    using Controls;
    /// <summary>
    /// Interaction logic for MovieHubWin.xaml
    /// </summary>
    public partial class MovieHubWin : Window
    {
        MovieHubVM vm_;
        public MovieHubWin()
        {
            InitializeComponent();
            // Passing this lets the view model close the window when a movie is played; the same
            // instance becomes the binding source.
            DataContext = vm_ = new MovieHubVM(this);
            Loaded += OnLoaded;
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // 请求影片列表
                vm_.ReqMovieList(0);
            }
            catch
            {
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 切换页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPagesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Control ctl = e.OriginalSource as Control;
                if (ctl != null)
                {
                    // Pagination tags are one-based while requests use the tag minus one: a button
                    // tagged "3" requests page 2. A missing or non-numeric Tag throws and is
                    // caught, so no request is sent.
                    int iTag = int.Parse(ctl.Tag.ToString()) - 1;
                    vm_.ReqMovieList(iTag);
                }
            }
            catch
            {

            }
        }
    }
}
