/*
 * Code-behind for the anchor toolbar. Each click handler forwards to the shared AnchorVM
 * singleton, which is also the control's data context, and ClickRoomIntroduce does nothing.
 */
using System.Windows.Controls;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using Zenterix.MsgBus;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    /// <summary>
    /// AnchorToolLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorToolLayout : UserControl
    {
        #region 构造方法 

        public AnchorToolLayout()
        {
            // The data context is set before InitializeComponent, so the elements the XAML creates
            // inherit the shared view model as soon as they exist.
            DataContext = AnchorVM.Instance;

            InitializeComponent();
            
        }

        #endregion

        #region 私有方法

        #endregion

        #region 界面事件响应


        /// <summary>
        /// This handler is empty, so the room introduction click has no effect here.
        /// </summary>
        private void ClickRoomIntroduce(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Passes 0 to OnTVGameAction, and the view model decides what that argument selects.
        /// </summary>
        private void ClickOnTv(object sender, RoutedEventArgs e)
        {
            // 打开上电视游戏页面
            AnchorVM.Instance.OnTVGameAction(0);
        }

        private void GiftHistory(object sender, RoutedEventArgs e)
        {
            //打开礼物历史记录
            AnchorVM.Instance.GiftHistoryAction();
        }

        private void ClickToolBar(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.OpenToolBarAction();
        }

        private void OpenChangeLayerClicked(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.OpenLayerEditAction();
        }

        private void ClickBeautyModule(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.BeautyModuleAction();
        }

        private void ClickToOpenApplet(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.OpenAppletWnd();
        }

        private void ToPkGame_OnClick(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.ToPKGame();
        }

        #endregion
    }
}
