/*
 * Builds and lays out the room's activity entry buttons, with the overflow going into a "more"
 * pop-up window. The dispatcher handler `_loadActivityCtrls` does three things. On its first call
 * it fills `dictActivityModule`. On room entry it resets each module's readiness. On every call it
 * posts load messages to each activity. Incoming ShowActivityButtons messages add or remove
 * entries in the view model's `vActivityButtonList`, re-sort them by weight and mark modules
 * ready. The first buttons are placed in `LeftLayout` only once every module is ready or the
 * 5-second timeout fires. The rest go into `popWin`, which opens and closes through delayed hover
 * timers and clicks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelvaTra.Dispatcher;
using Zenterix.RoomExtra.ViewModel;
using BelvaTra.UILibrary.Util;
using BelvaTra;
using Zenterix.MsgBus;
using Zenterix.RoomExtra.UPActivity;
using static Zenterix.MsgBus.UPWork.ShowRecharge;
using Zenterix.RoomExtra.UPLoad;
using Zenterix.RoomExtra.DIYActivity.ViewModel;

namespace Zenterix.RoomExtra
{
    /// <summary>
    /// ActivityBtnsMgrCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityBtnsMgrCtrl : UserControl
    {
        /// <summary>
        /// Sort priority for buttons: a higher value is placed earlier, so it stays inline rather
        /// than in the pop-up. AccompanyOrder and JiaoYouReceptionResult share 600, so their
        /// relative order comes from the stable sort.
        /// </summary>
        public enum ActivityWeight
        {
            kActivityWeightUnknow = 0,
            kActivityWeightTreasureBox = 1100,
            kActivityWeightTVView = 1000,
            kActivityWeightGambleView = 900,
            kActivityWeightChargeStation = 800,
            kActivityWeightExpressLottery = 700,
            kActivityWeightAccompanyOrder = 600,
            kActivityWeightJiaoYouReceptionResult = 600,
            kActivityWeightBoatLottel = 500,
            kActivityWeightMiniProgram = 400,
            
        };
        /// <summary>
        /// One registered activity module: its button element, its weight, and `bHasShowMode`,
        /// which marks that the module has reported its visibility since the last reset.
        /// </summary>
        public class ActivityElementData
        {
            public FrameworkElement _frame;
            public ActivityWeight _weight;
            public bool bHasShowMode;
        };

        /// <summary>
        /// Keyed by the int value of the module's ActivityButtonType, because
        /// `GetActivityButtonData` and `ShowActivityButtons` look entries up with
        /// `(int)cmd.activityButtonType`.
        /// </summary>
        private Dictionary<int, ActivityElementData> dictActivityModule = new Dictionary<int, ActivityElementData>();

        private ViewModel.ActivityBtnsMgrModel vm;
        private bool bHasLoadActivity = false;
        private ActivityButtonMorePopUpWnd popWin = null;
        private DispatcherTimer MouseEnterTimer = null;
        private DispatcherTimer MouseLeaveTimer = null;
        private DispatcherTimer ShowTimeoutTimer = null;
        /// <summary>
        /// Created once and reused, so that later hide messages find the same element in
        /// `FindActivityButtonExist` and remove it.
        /// </summary>
        private ActivityButtonData receptionResultData = null;

        /// <summary>
        /// If any step throws, the exception is swallowed and later fields such as timers or
        /// `popWin` stay null; the handlers below check for that.
        /// </summary>
        public ActivityBtnsMgrCtrl()
        {
            
            InitializeComponent();
            try
            {

                vm = ViewModel.ActivityBtnsMgrModel.Instance();
                DataContext = vm;

                // Handlers are keyed by the message type's full name string; each later post of
                // that type reaches the matching method here.
                UIDispatcher.Instance.Register(typeof(UPLoad.LoadActivityCtrls).ToString(), _loadActivityCtrls);
                UIDispatcher.Instance.Register(typeof(UPActivity.ShowActivityButtons).ToString(), _ShowActivityButtons);
                UIDispatcher.Instance.Register(typeof(UPActivity.HideMoreActivityWnd).ToString(), _HideMoreActivityWnd);

                // The enter and leave timers add a 300 ms delay, so that a brief pass over the
                // "more" button neither opens nor closes the pop-up.
                MouseEnterTimer = new DispatcherTimer();
                MouseEnterTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseEnterTimer.Tick += MouseEnterTimer_Tick;

                MouseLeaveTimer = new DispatcherTimer();
                MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseLeaveTimer.Tick += MouseLeaveTimer_Tick;

                // Fallback that shows the buttons after 5 s even if some module never reports.
                ShowTimeoutTimer = new DispatcherTimer();
                ShowTimeoutTimer.Interval = TimeSpan.FromMilliseconds(5000);
                ShowTimeoutTimer.Tick += ShowTimeoutTimer_Tick;

                popWin = new ActivityButtonMorePopUpWnd();

                // `GetVideoPlayWindow` falls back to MainWindow itself, so the owner is MainWindow
                // either when no tool window exists or when the tool window is not visible.
                Window w = GetVideoPlayWindow();
                if (w != null && w.IsVisible)
                {
                    popWin.Owner = w;
                }
                else
                {
                    popWin.Owner = Application.Current.MainWindow;
                }

                //非关键逻辑
                popWin.actSizeChange = () =>
                {
                    //窗口大小发生变化
                    AdjustWindowPosition();
                };

                // Lets anchor-side code request DIY activity rank info through this control
                // without referencing DIYActivityModel directly.
                CenterInfo.Instance.AnchorState.ActGetDIYActivityRankIdInfo = GetDIYActivityRankIdInfoForAnchor;

                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards the request to the DIYActivityModel singleton; failures are ignored.
        /// </summary>
        private void GetDIYActivityRankIdInfoForAnchor(Zenterix.MsgBus.Model.GetDIYActivityRankIdInfoReq req)
        {
            try
            {
                DIYActivityModel.Instance().RequestActivityDIYForAnchor(req);
            }
            catch { }
        }

        /// <summary>
        /// Returns the tool window when one is set, otherwise the application's main window, so the
        /// result is non-null whenever MainWindow is.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window w = CenterInfo.Instance.toolWindow;
                if (w != null) { return w; }
            }
            catch (Exception)
            {
            }
            return Application.Current.MainWindow;
        }
        #region 入口，管理入口按钮显示

        /// <summary>
        /// Three paths update the list. Ranking and mini-program messages carry a list of elements.
        /// The reception result uses its single cached element. Every other type takes its element
        /// and weight from `dictActivityModule`. If anything was added or removed, the list is
        /// re-sorted. Then readiness is checked, which may lay out the buttons.
        /// </summary>
        private void ShowActivityButtons(ShowActivityButtons cmd)
        {
            try
            {
                if (cmd != null)
                {

                    //指定变化
                    bool bChanged = false;

                    // These types can contribute several buttons, each with its own weight, so
                    // every element is added or removed separately.
                    if (cmd.activityButtonType == UPActivity.ActivityButtonType.kActivityRanking 
                        || cmd.activityButtonType == UPActivity.ActivityButtonType.kActivityMiniPrograms)
                    {

                        List<UPActivity.DIYActivityButtonData> dataList = cmd.activityButtonDataList;
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            ActivityButtonData data = new ActivityButtonData();
                            data.activityButtonType = cmd.activityButtonType;
                            data.weight = dataList[i].weight;
                            data.viewElement = dataList[i].frameworkElement;
                            UpdateActivityButtonList(ref data, ref bChanged, dataList[i].bShow);
                        }

                        //已更新
                        int key = (int)cmd.activityButtonType;
                        // The module is marked as reported even when the list was empty, so the
                        // group-wide readiness check is not held up.
                        if (dictActivityModule.ContainsKey(key))
                        {
                            dictActivityModule[key].bHasShowMode = true;
                        }

                    }
                    else if (cmd.activityButtonType == UPActivity.ActivityButtonType.kActivityJiaoYouReceptionResult)
                    {
                        //接待结果
                        if (cmd.activityData != null)
                        {
                            // The weight is fixed at 600 rather than taken from the message.
                            if (receptionResultData == null)
                            {
                                receptionResultData = new ActivityButtonData();
                                receptionResultData.activityButtonType = cmd.activityButtonType;
                                receptionResultData.weight = (int)ActivityWeight.kActivityWeightJiaoYouReceptionResult;
                                receptionResultData.viewElement = new Module.JiaoYouOrder.ReceptionResultCtr();

                            }
                            // Only messages whose `activityData` is set reach here; otherwise the
                            // list is left as it is, but readiness is still rechecked below.
                            UpdateActivityButtonList(ref receptionResultData, ref bChanged, cmd.activityData.bShow);
                        }
                    }
                    else
                    {
                        //获取数据
                        ActivityButtonData data = GetActivityButtonData(cmd);
                        // An unregistered type returns here, before the re-sort and the readiness
                        // check.
                        if (data == null) return;
                        //更新
                        UpdateActivityButtonList(ref data, ref bChanged, cmd.activityData.bShow);
                    }


                    //检查是否需要重新排序
                    if (bChanged)
                    {
                        //按照weight从大到小排序
                        ObservableCollection<ActivityButtonData> vSortList = new ObservableCollection<ActivityButtonData>();
                        // The list is copied, cleared and refilled in descending weight.
                        // OrderByDescending is stable, so weights 700, 1100, 900 become 1100, 900,
                        // 700, and equal weights keep their current order.
                        foreach (ActivityButtonData data in vm.vActivityButtonList)
                        {
                            vSortList.Add(data);
                        }

                        //清空
                        vm.vActivityButtonList.Clear();
                        //重新排序
                        foreach (ActivityButtonData data in vSortList.OrderByDescending(data => data.weight))
                        {
                            vm.vActivityButtonList.Add(data);
                        }
                    }

                    //重新计算
                    CheckCanShowButtons();
                }
            }
            catch { }
        }

        /// <summary>
        /// Lays out the buttons only when every registered module has reported since the last
        /// reset. With an empty dictionary the loop finds nothing, so the buttons are shown at
        /// once.
        /// </summary>
        private void CheckCanShowButtons()
        {
            //检查是否图标都更新好了
            try
            {
                bool bCanShowAll = true;

                foreach (ActivityElementData btnData in dictActivityModule.Values)
                {
                    if (!btnData.bHasShowMode)
                    {
                        bCanShowAll = false;
                        break;
                    }
                }

                // The timeout is stopped so it does not lay out the buttons a second time after
                // this.
                if (bCanShowAll)
                {
                    //关闭时钟
                    if (ShowTimeoutTimer.IsEnabled)
                    {
                        ShowTimeoutTimer.Stop();
                    }
                    //所有的按钮已经处理好了，可以一起显示出来了
                    ShowAllActivityButtos();
                }
            }
            catch { }

        }

        /// <summary>
        /// Called on room entry, so the new room's buttons wait until each module reports again.
        /// </summary>
        private void ResetCanShowButtons()
        {
            //重置状态
            try
            {
                foreach (ActivityElementData btnData in dictActivityModule.Values)
                {
                    btnData.bHasShowMode = false;
                }
            }
            catch { }

        }

        /// <summary>
        /// Number of buttons placed inline. If the list is larger than `canShowedBtnMaxCount`, one
        /// fewer than the maximum is used and the rest overflow into the pop-up. Otherwise the
        /// whole list is used. Example: 7 buttons with a maximum of 5 gives 4 inline; exactly 5
        /// gives 5 and nothing overflows. The 3 is kept only if the calculation throws.
        /// </summary>
        private int GetNeedShowCount()
        {
            int nNeedShowBtnCnt = 3;//默认最少显示3个
            try
            {
                nNeedShowBtnCnt = vm.vActivityButtonList.Count > vm.canShowedBtnMaxCount ? (vm.canShowedBtnMaxCount - 1) : vm.vActivityButtonList.Count;
            }
            catch { }
            return nNeedShowBtnCnt;
        }

        /// <summary>
        /// Rebuilds the inline row from the head of the sorted list. The pop-up is emptied so that
        /// `CheckShowPopWindow` refills it with the current overflow the next time it opens.
        /// </summary>
        private void ShowAllActivityButtos()
        {
            try
            {
                int nNeedShowBtnCnt = GetNeedShowCount();

                // The panel is looked up by name from the XAML each time; if it is missing,
                // nothing is placed.
                StackPanel LeftLayout = (StackPanel)FindName("LeftLayout");
                if (LeftLayout != null)
                {
                    LeftLayout.Children.Clear();
                }
                if(popWin != null)
                {
                    popWin.ClearAllButtons();
                }

                if(LeftLayout != null)
                {
                    for (int i = 0; i < nNeedShowBtnCnt; i++)
                    {
                        LeftLayout.Children.Add(vm.vActivityButtonList[i].viewElement);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the pop-up lazily, and only when it is empty, so repeated opens do not add the
        /// same elements twice.
        /// </summary>
        private void CheckShowPopWindow()
        {
            try
            {
                //按需填充POP中的按钮
                if (popWin != null && popWin.GetButtonCount() == 0)
                {
                    // The pop-up gets the remaining items from index `nNeedShowBtnCnt` to the end.
                    // Example: 7 buttons and 4 inline gives indices 4, 5 and 6.
                    int nNeedShowBtnCnt = GetNeedShowCount();
                    //开始添加
                    for (int i = nNeedShowBtnCnt; i < vm.vActivityButtonList.Count; i++)
                    {
                        popWin.AddButton(vm.vActivityButtonList[i].viewElement);

                    }

                }
            }
            catch { }

        }

        /// <summary>
        /// Builds a new list entry for a registered type from its module record and marks that
        /// module as reported. Returns null for an unknown type. The element is shared with the
        /// module record, so repeated calls still match in `FindActivityButtonExist`.
        /// </summary>
        private ActivityButtonData GetActivityButtonData(ShowActivityButtons cmd)
        {
            ActivityButtonData data = null;


            int key = (int)cmd.activityButtonType;

            if (dictActivityModule.ContainsKey(key))
            {

                data = new ActivityButtonData();
                data.activityButtonType = cmd.activityButtonType;
                data.weight = (int)dictActivityModule[key]._weight;
                data.viewElement = dictActivityModule[key]._frame;

                //已更新
                dictActivityModule[key].bHasShowMode = true;
            }


            return data;
        }

        /// <summary>
        /// Adds the entry when it should show and is absent, and removes it when it should hide and
        /// is present. A show for an entry already listed, or a hide for one that is absent, sets
        /// nothing, so `bChanged` stays false.
        /// </summary>
        private void UpdateActivityButtonList(ref ActivityButtonData btnData, ref bool bChanged, bool bShow)
        {
            try
            {
                int nExistIndex = FindActivityButtonExist(btnData);

                if (bShow && nExistIndex == -1)
                {
                    //当前未显示，需要添加
                    vm.vActivityButtonList.Add(btnData);
                    bChanged = true;


                }
                else if (!bShow && nExistIndex >= 0)
                {
                    //当前已显示，需要移除
                    vm.vActivityButtonList.RemoveAt(nExistIndex);
                    bChanged = true;

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the index of the first entry with the same button type and the same element
        /// reference, or -1 if there is none or the search throws.
        /// </summary>
        private int FindActivityButtonExist(ActivityButtonData btnData)
        {
            try
            {
                for (int i = 0; i < vm.vActivityButtonList.Count; i++)
                {
                    ActivityButtonData item = vm.vActivityButtonList[i];
                    if (btnData.activityButtonType == item.activityButtonType && btnData.viewElement == item.viewElement)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }

        #endregion

        #region 更多按钮弹窗管理

        /// <summary>
        /// Centres the pop-up horizontally on `btnMore` and places its bottom edge 5 units above
        /// the button's top.
        /// </summary>
        private void AdjustWindowPosition()
        {
            try
            {
                if (popWin == null)
                {
                    return;
                }

                // PointToScreen returns device pixels and Left/Top use scaled units, hence the
                // division. Example: screen x 1500 at scale 1.5 gives 1000; a 200-wide pop-up over
                // a 40-wide button gives Left = 1000 − 100 + 20 = 920.
                Point pos = btnMore.PointToScreen(new Point(0, 0));
                double dpi = BelvaTra.UILibrary.Util.DpiScale.GetDpiScale();

                //窗口中心点对齐按钮中心点
                popWin.Left = pos.X / dpi - (popWin.ActualWidth / 2) + (btnMore.ActualWidth / 2);
                //窗口下方与底部按钮上边沿对齐，且留5像素像素
                popWin.Top = pos.Y / dpi - popWin.ActualHeight - 5;
               
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A click opens the pop-up at once, with no hover delay.
        /// </summary>
        private void btnMore_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (popWin == null)
                {
                    return;
                }

                ShowMoreBtnWin();

                // Setting the focus flag stops `MouseLeaveTimer_Tick` from hiding the pop-up after
                // the mouse leaves the button.
                vm.bMoreBtnWinFocus = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The pop-up is filled before Show, and positioned after it, because its actual size is
        /// needed for the position.
        /// </summary>
        private void ShowMoreBtnWin()
        {
            try
            {
                //检查是否需要填充
                CheckShowPopWindow();

                popWin.Show();

                AdjustWindowPosition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restarts the 300 ms delay on each entry, so only a pointer that stays over the button
        /// opens the pop-up.
        /// </summary>
        private void btnMore_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (MouseEnterTimer == null)
                {
                    return;
                }
                if (MouseEnterTimer.IsEnabled)
                {
                    MouseEnterTimer.Stop();
                }
                MouseEnterTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The timer runs once per entry. After the delay, the pop-up opens only if the mouse is
        /// still strictly inside the button bounds, edges excluded; otherwise a visible pop-up is
        /// hidden.
        /// </summary>
        private void MouseEnterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // cycle once
                MouseEnterTimer.Stop();

                if (popWin == null)
                {
                    return;
                }

                // The position is relative to `btnMore`, so inside means 0 < X < ActualWidth and 0
                // < Y < ActualHeight.
                Point mousePos = Mouse.GetPosition(btnMore);

                //检查鼠标是不是停留在按钮上
                if (mousePos.X > 0 && mousePos.Y > 0 && mousePos.X < btnMore.ActualWidth && mousePos.Y < btnMore.ActualHeight)
                {
                    vm.bBtnMoreHover = true;

                    ShowMoreBtnWin();
                }
                else
                {
                    //检查窗口是不是隐藏了
                    if (popWin.IsVisible)
                    {
                        //隐藏窗口
                        popWin.HideWindow();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The restart gives the pointer 300 ms to move from the button onto the pop-up before the
        /// hover state is re-evaluated.
        /// </summary>
        private void btnMore_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (MouseLeaveTimer == null)
                {
                    return;
                }
                if (MouseLeaveTimer.IsEnabled)
                {
                    MouseLeaveTimer.Stop();
                }
                MouseLeaveTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The button's hover flag is always cleared, but the pop-up is hidden only when neither of
        /// the view-model flags `bMoreBtnWinHover` and `bMoreBtnWinFocus` is set.
        /// </summary>
        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // cycle once
                MouseLeaveTimer.Stop();

                vm.bBtnMoreHover = false;

                if (!vm.bMoreBtnWinHover && !vm.bMoreBtnWinFocus)
                {
                    //没有获得焦点，且鼠标没有停留在hover
                    popWin?.HideWindow();
                }
            }
            catch (Exception)
            {
            }
        }



        #endregion

        /// <summary>
        /// Marks every module as reported, so any later readiness check also passes, and lays out
        /// the buttons with whatever is in the list now.
        /// </summary>
        private void ShowTimeoutTimer_Tick(object sender, EventArgs e)
        {
            //超过时间后，强制显示所有的按钮
            try
            {
                ShowTimeoutTimer.Stop();

                foreach (ActivityElementData btnData in dictActivityModule.Values)
                {
                    btnData.bHasShowMode = true;
                }

                ShowAllActivityButtos();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restarting resets the full 5 s, so repeated room entries each get their own window.
        /// </summary>
        private void StartShowTimeoutTimer()
        {
            //开启时钟，进入房间超过5秒仍未就绪时强制出现按钮
            try
            {
                if (ShowTimeoutTimer == null)
                {
                    return;
                }
                if (ShowTimeoutTimer.IsEnabled)
                {
                    ShowTimeoutTimer.Stop();
                }
                ShowTimeoutTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any change to the grid's visibility, shown or hidden, closes an open pop-up.
        /// </summary>
        private void BtnMoreGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (popWin != null && popWin.IsVisible)
            {
                popWin.HideWindow();
            }
        }

        


        /// <summary>
        /// Dispatcher entry point; messages that are not ShowActivityButtons are ignored.
        /// </summary>
        private void _ShowActivityButtons(object obj)
        {
            try
            {
                ShowActivityButtons cmd1 = obj as ShowActivityButtons;
                if (cmd1 == null)
                {
                    return;
                }


                ShowActivityButtons(cmd1);

            }
            catch { }
        }

        /// <summary>
        /// Dispatcher entry point that closes the pop-up when another part of the app asks it to.
        /// </summary>
        private void _HideMoreActivityWnd(object obj)
        {
            try
            {
                //自定义活动通知pop窗口关闭
                if (popWin != null)
                {
                    popWin.HideWindow();
                }
            }
            catch (Exception)
            {
            }
        }

        

        /// <summary>
        /// The first call registers the modules. The `bHasLoadActivity` guard keeps later calls
        /// from repeating the Dictionary.Add calls, which would throw on duplicate keys. Every
        /// call, for entering or leaving, then forwards the enter flag and living info to each
        /// activity's loader and to the mini-program component.
        /// </summary>
        private void _loadActivityCtrls(object obj)
        {
            LoadActivityCtrls param = obj as LoadActivityCtrls;
            if(param == null)
			{
                return;
			}
            bool bEnter = param.bEnter;
            object objLivingInfo = param.objLivingInfo;


            if (!bHasLoadActivity)
            {
                bHasLoadActivity = true;

                DIYActivityModel diyModel  = DIYActivityModel.Instance();

                //宝箱
                ActivityElementData box = new ActivityElementData();
                // Entries 5 and 9 have no element or weight here. They take part in the readiness
                // check, but `GetActivityButtonData` would return a null element for them.
                dictActivityModule.Add(5, box);

                

                //神秘礼物
                ActivityElementData express_lotter = new ActivityElementData();
                express_lotter._frame = new ExpressLottery.ExpressLotteryCtrl();
                express_lotter._weight = ActivityWeight.kActivityWeightExpressLottery;
                dictActivityModule.Add(6, express_lotter);

                //竞猜
                ActivityElementData gambleico = new ActivityElementData();
                gambleico._frame = new GambleView.GambleCtrl();
                gambleico._weight = ActivityWeight.kActivityWeightGambleView;
                dictActivityModule.Add(2, gambleico);


                //妖豆夺宝
                ActivityElementData box1 = new ActivityElementData();
                box1._frame = new TreasureBox.TreasureBoxView();
                box1._weight = ActivityWeight.kActivityWeightTreasureBox;
                dictActivityModule.Add(1, box1);

                //直播台
                ActivityElementData tvView = new ActivityElementData();
                tvView._frame = new TVView.TVCtrl();
                tvView._weight = ActivityWeight.kActivityWeightTVView;
                dictActivityModule.Add(3, tvView);

                //小程序按钮
				MiniProgram.MiniProgramImpl.TheInstance.InitInstance();
				// Mini-program button changes arrive through this callback and are turned into
				// ShowActivityButtons messages in `OnUpdateMiniProgramButtons`.
				MiniProgram.MiniProgramImpl.TheInstance.actUpdateMiniProgramButtons = OnUpdateMiniProgramButtons;

                ActivityElementData miniProgram = new ActivityElementData();
                dictActivityModule.Add(9, miniProgram);

                //接主页面
                ActivityElementData OrderCtrl = new ActivityElementData();
                OrderCtrl._frame = new Module.JiaoYouOrder.OrderCtrl();
                OrderCtrl._weight = ActivityWeight.kActivityWeightAccompanyOrder;
                dictActivityModule.Add(8, OrderCtrl);

            }

            // The timer starts and readiness is reset before the load messages below go out, so
            // the modules' reports for this room count toward the new round.
            if (bEnter)
            {
                //开启时钟，进入房间超过5秒仍未就绪时强制出现按钮
                StartShowTimeoutTimer();

                ResetCanShowButtons();

            }

           

     
            // Each activity loads itself from these messages and is expected to answer with a
            // ShowActivityButtons message, which marks its module as reported.
            UIDispatcher.Instance.PostMessage(new LoadTreasureBox() { bEnter =bEnter, objLivingInfo =  objLivingInfo});
            UIDispatcher.Instance.PostMessage(new LoadExpressLottery() { bEnter = bEnter, objLivingInfo = objLivingInfo });
            UIDispatcher.Instance.PostMessage(new LoadTvView() { bEnter = bEnter, objLivingInfo = objLivingInfo });
            UIDispatcher.Instance.PostMessage(new LoadGambleView() { bEnter = bEnter, objLivingInfo = objLivingInfo });
            UIDispatcher.Instance.PostMessage(new LoadDIYActivity() { bEnter = bEnter, objLivingInfo = objLivingInfo });
            UIDispatcher.Instance.PostMessage(new LoadJiaoYouOrder() { bEnter = bEnter, objLivingInfo = objLivingInfo });
            //通知小程序房间变化
            MiniProgram.MiniProgramImpl.TheInstance.DoOnRoomChanged(bEnter);

        }

        /// <summary>
        /// Turns the mini-program button list into a single kActivityMiniPrograms message and posts
        /// it as the message type `_ShowActivityButtons` is registered for. A null list posts
        /// nothing.
        /// </summary>
        private void OnUpdateMiniProgramButtons(List<MiniProgram.MiniButtonInfo> vButtons)
        {
            try
            {
                if (vButtons != null)
                {
                    UPActivity.ShowActivityButtons data = new UPActivity.ShowActivityButtons();
                    data.activityButtonType = UPActivity.ActivityButtonType.kActivityMiniPrograms;
                    foreach (MiniProgram.MiniButtonInfo buttonInfo in vButtons)
                    {
                        // Each button keeps its own show flag, so one message can add some
                        // mini-program buttons and remove others.
                        data.activityButtonDataList.Add(new UPActivity.DIYActivityButtonData()
                        {
                            bShow = buttonInfo.bShow,
                            frameworkElement = buttonInfo.button,
                            sEnterName= buttonInfo.button.GetExtName()

                        });
                    }

                    // The default weight of these entries is kept, so each mini-program button
                    // sorts by that.
                    UIDispatcher.Instance.PostMessage(data);
                }
            }
            catch { }
        }



        #region 自适应

        /// <summary>
        /// Maps the toolbar width to the number of buttons that can be shown: 730 or more gives 5,
        /// 550 to 729 gives 4, anything less gives 3. Example: width 600 gives 4.
        /// </summary>
        public void ResetShowMaxCount(int width)
        {
            try {
				if (vm == null)
				{
					return;
				}
				// An unchanged width returns early, so repeated size events do nothing.
				if (vm.oldToolBarWidth == width)
				{
					return;
				}
				vm.oldToolBarWidth = width;

				int nOldCount = vm.canShowedBtnMaxCount;

				if (width >= 730)
				{
					vm.canShowedBtnMaxCount = 5;
				}
				else if (width >= 550)
				{
					vm.canShowedBtnMaxCount = 4;
				}
				else
				{
					vm.canShowedBtnMaxCount = 3;
				}

				// The buttons are laid out again only when the maximum actually changes, for
				// example when the width crosses 550 or 730.
				if (nOldCount != vm.canShowedBtnMaxCount)
				{
					ShowAllActivityButtos();
				}
			} catch {
			}
        }
        #endregion

    }
}
