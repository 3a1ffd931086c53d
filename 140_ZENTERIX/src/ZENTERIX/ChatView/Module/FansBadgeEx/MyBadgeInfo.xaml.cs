/*
 * Code-behind for a list of fan badges that turns clicks into calls on the shared FansBadgeVMEx
 * singleton, which is also the view's DataContext. Wearing a badge passes the clicked item's
 * BadgeInfoModel to ChangeFansBadgeToWear. Taking a badge off passes a fresh BadgeInfoModel
 * instead. Each path also sets bNeedShowDiscountInfo and EnterBtnStatus together. The values
 * depend on whether the badge is zero-level and whether the user already holds the current
 * anchor's badge. Clicking a row for another room switches room through ChatViewVM, and each
 * handler's empty catch ends any failure silently.
 */
using Zenterix.ChatView.Model;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
	/// <summary>
	/// MyBadgeInfo.xaml 的交互逻辑
	/// </summary>
	public partial class MyBadgeInfo
	{
		public MyBadgeInfo()
		{
            // Set before InitializeComponent so the elements built from XAML inherit the singleton
            // as their DataContext from the start.
            this.DataContext = FansBadgeVMEx.Instance;
			InitializeComponent();
		}

        private void OnWearBadgeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's DataContext is its list item; a sender that is not an FXTextButton
                // becomes null here, the DataContext access throws, and the catch below ends the
                // handler.
                var badge = (BadgeInfoModel)((FrameworkElement)(sender as FXTextButton)).DataContext;
                // Called before the null and id checks, so a null or id-less badge still reaches
                // the view model, but the button state is then left unchanged.
                FansBadgeVMEx.Instance.ChangeFansBadgeToWear(badge);

                //【会场】佩戴会场徽章
                if (badge != null && badge.lBadgeId > 0)
                {
                    // A zero-level badge keeps the discount info visible, while an ordinary badge
                    // hides it; both cases then set the button to FansBadge.
                    if (!badge.bZeroBadge)
                    {
                        //佩戴徽章
                        FansBadgeVMEx.Instance.bNeedShowDiscountInfo = false;
                    }
                    else
                    {
                        //显示0级徽章
                        FansBadgeVMEx.Instance.bNeedShowDiscountInfo = true;
                    }
                    //Tab "我的徽章"  切换按钮状态
                    FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.FansBadge;
                }
            }
            catch { }
        }

        private void OnWearingBadgeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                //是否是主播的粉丝
                if (!FansBadgeVMEx.Instance.bHaveCurrentAnchorBadge)
                {
                    // Not yet a fan of this anchor, so the button offers BeFans with discount
                    // info. Otherwise it offers FansGroup without it.
                    FansBadgeVMEx.Instance.bNeedShowDiscountInfo = true;
                    FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.BeFans;
                }
                else
                {
                    FansBadgeVMEx.Instance.bNeedShowDiscountInfo = false;
                    FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.FansGroup;
                }

                // A new BadgeInfoModel with default fields is passed instead of a list item, the
                // same call the take-off branch of OnWearingFansBadgeClick makes.
                var instance = new BadgeInfoModel();
                FansBadgeVMEx.Instance.ChangeFansBadgeToWear(instance);
            }
            catch { }
        }

        #region 切换房间
        /// <summary>
        /// 鼠标左键按下时，如果在其他房间，则进行切换
        /// 在本房间，则没任何操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSwitchRoom(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var mSelGrid = sender as System.Windows.Controls.Grid;
                if (mSelGrid == null)
                {
                    return;
                }

                var curbadge = (BadgeInfoModel)((FrameworkElement)mSelGrid).DataContext;
                // The badge id is compared with the current room id, so badge 1001 in room 1001
                // does nothing, while badge 1001 in room 2002 switches to room 1001.
                if (curbadge != null && curbadge.lBadgeId != FansBadgeVMEx.Instance.m_lCurPid)
                {
                    ChatView.ViewModel.ChatViewVM.Instance.SwitchRoom(curbadge.lBadgeId, true);
                }


                // Marked handled whether or not a switch happened, so the press does not route
                // further up the tree.
                e.Handled = true;
            }
            catch { }
        }

        #endregion

        //成为粉丝
        private void OnBeFansClick(object sender, RoutedEventArgs e)
        {
            try
            {
                FansBadgeVMEx.Instance.ChangeTab2FansGroup();
            }
            catch { }
        }

        //切换单个徽章
        //徽章正在使用时，取消使用动作
        private void OnWearingFansBadgeClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var badge = (BadgeInfoModel)((FrameworkElement)(sender as Border)).DataContext;
                // The int only mirrors the bool; 1 means the clicked badge is the one being worn,
                // so the click takes it off.
                int iIs_in_wearing = badge.bFansBadgeIsUsing ? 1 : 0;
                if (iIs_in_wearing == 1)
                {
                    //取消徽章使用
                    if (!FansBadgeVMEx.Instance.bHaveCurrentAnchorBadge)
                    {
                        FansBadgeVMEx.Instance.bNeedShowDiscountInfo = true;
                        FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.BeFans;
                    }
                    else
                    {
                        FansBadgeVMEx.Instance.bNeedShowDiscountInfo = false;
                        FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.FansGroup;
                    }

                    var instance = new BadgeInfoModel();
                    FansBadgeVMEx.Instance.ChangeFansBadgeToWear(instance);
                }
                else
                {
                    //徽章使用状态
                    long entered_room_id = badge.lBadgeId;
                    bool bZero = badge.bZeroBadge;

                    // Example: a zero-level badge for room 200 clicked while in room 300 only
                    // shows this toast and returns; in room 200 it goes on to be worn.
                    if (bZero && entered_room_id != FansBadgeVMEx.Instance.m_lCurPid)
                    {
                        //0级徽章不可同时切换房间+佩戴
                        FansBadgeVMEx.Instance.ToastText = "0级徽章只能在对应直播间佩戴哦~";
                        return;
                    }

                    // Ids of zero or below fall through with no action and no toast.
                    if (entered_room_id > 0)
                    {
                        int iIsExtinguished = badge.iExtinguished;
                        // 0 wears the badge and 1 shows the extinguished toast; any other value
                        // does nothing.
                        if (iIsExtinguished == 0)
                        {
                            //正常
                            FansBadgeVMEx.Instance.ChangeFansBadgeToWear(badge);

                            //【会场】切换会场佩戴徽章
                            if (!bZero)
                            {
                                //佩戴徽章
                                FansBadgeVMEx.Instance.bNeedShowDiscountInfo = false;
                            }
                            else
                            {
                                //显示0级徽章
                                FansBadgeVMEx.Instance.bNeedShowDiscountInfo = true;
                            }
                            //Tab "我的徽章"  切换按钮状态
                            FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.FansBadge;

                        }
                        else if (iIsExtinguished == 1)
                        {
                            //熄灭状态
                            FansBadgeVMEx.Instance.ToastText = "熄灭徽章无法佩戴，快去点亮吧~";
                        }
                    }   
                }
            }
            catch { }
        }

        /// <summary>
        /// 跳转到徽章玩法说明页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGoRuleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Closes the fan-group hint popup first, if its layout exists, so it does not stay
                // open over the rule page.
                if (FansBadgeVMEx.Instance._FansPhotoCtrlLayout != null && FansBadgeVMEx.Instance._FansPhotoCtrlLayout.FansGroupHintPopup.IsOpen)
                {
                    FansBadgeVMEx.Instance._FansPhotoCtrlLayout.FansGroupHintPopup.IsOpen = false;
                }

                string sBeAdmin = "https://rules.example/5893/mobile/index.html";
                string sUrl = LoginService.Instance.GetWebTokenUri(sBeAdmin);
                // Falls back to the plain address when no token-bearing address comes back.
                if (string.IsNullOrEmpty(sUrl)) sUrl = sBeAdmin;

                // The rule page is requested by posting a ShowRecharge message carrying the
                // address, not by opening it here.
                VelreNex.WelriVo.ShowRecharge showMsg = new VelreNex.WelriVo.ShowRecharge();
                showMsg.sPayUrl = sUrl;
                showMsg.iMode = 9;
                MsgService.PostMsg(showMsg);
            }
            catch { }
        }
    }
}
