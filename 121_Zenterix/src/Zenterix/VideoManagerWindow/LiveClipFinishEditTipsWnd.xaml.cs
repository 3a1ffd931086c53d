/*
 * A tips window with no data; both of its buttons only close it.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.ViewModel;
using Zenterix.VideoManagerWindow.Model;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// LiveClipFinishEditTipsWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LiveClipFinishEditTipsWnd : Window
    {
        public LiveClipFinishEditTipsWnd()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// Any exception from Close is swallowed, so a click on a window that is already closing is
        /// silently ignored.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {

            }
        }

        private void UiIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {

            }
        }
    }
}
