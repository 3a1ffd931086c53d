using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    public partial class AnchorToolLayout : UserControl
    {
        /// <summary>
        /// Every handler here forwards to the AnchorVM singleton, and this control keeps no state
        /// of its own.
        /// </summary>
        public AnchorToolLayout()
        {
            // DataContext is set before InitializeComponent so bindings see AnchorVM immediately.
            this.DataContext = AnchorVM.Instance();
            this.InitializeComponent();
        }

        #region 点击事件
        /// <summary>
        /// 点击视频直播间简介
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClickRoomIntroduce(object sender, RoutedEventArgs e)
        {
            // A new window is built on each click, and ShowDialog blocks here until it closes.
            var window = new Zenterix.JiaoYouRoom.RoomIntroduce();
            window.ShowDialog();
        }

        /// <summary>
        /// 点击视频点歌台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClickOnTv(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OnTVGameAction(0);
        }


        /// <summary>
        /// 礼物历史记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GiftHistory(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().GiftHistoryAction();
        }


        /// <summary>
        /// 点击视频工具箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClickToolBar(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OpenToolBarAction();
        }

        /// <summary>
        /// 打开换布局界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenChangeLayerClicked(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OpenLayerEditAction();
        }

        /// <summary>
        /// 打开美颜特效窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClickBeautyModule(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().BeautyModuleAction();
        }

        /// <summary>
        /// 点击打开小应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClickToOpenApplet(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().OpenAppletWnd();
        }
        
        /// <summary>
        /// 娱乐大厅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToPkGame_OnClick(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().ToPKGame();
        }
        #endregion
    }
}
