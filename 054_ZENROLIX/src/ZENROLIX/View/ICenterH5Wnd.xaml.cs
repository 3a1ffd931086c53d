/*
 * A window that shows a web page in its embedded browser. InitWnd must run before the window
 * loads, because Window_Loaded reads the stored URL. Window_Loaded passes that URL to
 * GetWebTokenUri; in the callback, on the UI dispatcher, it escapes apostrophes and plus signs,
 * navigates to the result and logs the URL that InitWnd stored.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ZENROLIX.View
{
    /// <summary>
    /// ICenterH5Wnd.xaml 的交互逻辑
    /// </summary>
    public partial class ICenterH5Wnd : Window
    {
        /// <summary>
        /// While this stays empty, Window_Loaded returns early and nothing is requested or loaded.
        /// </summary>
        private string h5Url = "";

        public ICenterH5Wnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        //open 打开
        public void InitWnd(string url)
        {
            try
            {
                h5Url = url;
            }
            catch (Exception)
            {
            }
        }

        //加载窗口
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(h5Url))
                    return;
                IMService.Instance.Util.GetWebTokenUri(h5Url, (url) =>
                {
                    //加载网页

                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        // An apostrophe becomes %27 and a plus becomes %20, so a+b'c turns into
                        // a%20b%27c.
                        url = url.Replace("'", "%27");
                        url = url.Replace("+", "%20");
                        if (!String.IsNullOrEmpty(url))
                        {
                            h5WebBrowser.Navigate(new Uri(url));
                        }

                        // Logs the URL passed to InitWnd, not the token URL actually navigated to.
                        LogHelper.LogInfo(h5Url);

                    });
                });

            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove works only while the left button is down; any exception from it is
                // swallowed.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();//窗体拖动
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
