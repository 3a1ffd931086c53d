/*
 * Hosts the ad view, binds it to the shared OfflineAdvViewModel instance, and copies mouse hover
 * into its bMouseEnter flag.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.VideoPlayer.Module.OfflineAdv
{
    /// <summary>
    /// OfflineAdvView.xaml 的交互逻辑
    /// </summary>
    public partial class OfflineAdvView : UserControl
    {
       

        #region Life Recycle
        public OfflineAdvView()
        {
            InitializeComponent();
            DataContext = OfflineAdvViewModel.Instance;
        }
        #endregion

        /// <summary>
        /// LeaveRoom in FirstPage also clears this flag.
        /// </summary>
        private void Adv_MouseEnter(object sender, MouseEventArgs e)
        {
            OfflineAdvViewModel.Instance.bMouseEnter = true;
        }

        private void Adv_MouseLeave(object sender, MouseEventArgs e)
        {
            OfflineAdvViewModel.Instance.bMouseEnter = false;
        }
    }
}
