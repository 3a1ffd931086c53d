/*
 * Shows as many extra buttons on the bottom bar as fit and keeps the rest in a popup opened by the
 * more button. The constructor binds to the shared ExtraBtnsMgrModel singleton and builds the
 * popup closed above btnMoreGrid. InitCtrl finds the enclosing ExtraView and passes its width
 * changes to the model's CheckCanShowButtons. ShowAllExtraButtons rebuilds vButtonListShow from
 * vButtonListSave, and CheckShowPopWindow splits it into bar and popup entries by
 * bShowInBottomBar.
 */
using BelvaTra;
using BelvaTra.Report;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using Zenterix.ExtraBoxs.Module.RevenueBar;

namespace Zenterix.ExtraBoxs.Module.MoreButton
{
    /// <summary>
    /// ExtraBtnsMgrCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ExtraBtnsMgrCtrl : UserControl
    { 
        ExtraBtnsMgrModel vm = null;
        ExtraBtnsMorePopUpWnd popWin = null;
        /// <summary>
        /// Set by InitCtrl. Until then ResetShowMaxCount returns at once, so width changes are only
        /// acted on after InitCtrl runs.
        /// </summary>
        public UserControl _toolBar = null;

        public ExtraBtnsMgrCtrl()
        {
            InitializeComponent();
            try
            {
                vm = ExtraBtnsMgrModel.Instance;
                DataContext = vm;
                vm.MgrCtrl = this; 

                popWin = new ExtraBtnsMorePopUpWnd();

                FXService.Instance.GetTopWnd();
                popWin.HideWindow(); 
                Base.Children.Add(popWin);
                popWin.PlacementTarget = btnMoreGrid;
                popWin.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                popWin.HorizontalOffset = -138;
                popWin.VerticalOffset = -20;
                // With StaysOpen false, a click outside the popup closes it.
                popWin.StaysOpen = false; 
            }
            catch (System.Exception ex)
            { 
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ExtraBtnsMgrModel.Instance.SetMgrCtrl(this);
         
        }
        public void HidePopWin()
        {
            if (popWin != null)
                popWin.HideWindow(); 
        }

        /// <summary>
        /// Number of shown buttons that go on the bar. While they fit it is all of them, otherwise
        /// one fewer than canShowedBtnMaxCount: 7 buttons with a max of 5 gives 4, and 3 buttons
        /// gives 3. Falls back to 3 if reading the model throws.
        /// </summary>
        int GetNeedShowCount()
        {
            int nNeedShowConut = 3;
            try
            {
                nNeedShowConut = vm.vButtonListShow.Count > vm.canShowedBtnMaxCount ? vm.canShowedBtnMaxCount - 1 : vm.vButtonListShow.Count;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return nNeedShowConut;
        }

        public void ShowAllExtraButtons() //外部接口
        {
            try
            {
                ExtraBtnsMgrModel.Instance.StopTimer();

                vm.vButtonListShow.Clear();
                var vm1 = DIYActivityModel.Instance;
                bool bHasSameActivity = false;
                //过滤小飞机
                foreach (var item in vm.vButtonListSave)
                {
                    if (item.iDictType == (int)ExtraBtnsType.ACTIVITY && 
                        item.iDictIntID == vm1.iSmallCardActivityId)
                    {
                        bHasSameActivity = true;
                        continue;
                    }
                    vm.vButtonListShow.Add(item);
                }

                // Assigned on every call, so the flag returns to false once the saved list no
                // longer holds that activity.
                RevenueBarVM.Instance.bShowSmallCar = bHasSameActivity;

                int nShowCount = GetNeedShowCount();
                // The first nShowCount entries go on the bar. CheckShowPopWindow then clears the
                // flag from that index on, leaving the rest for the popup.
                for (int i = 0; i < nShowCount; i++)
                {
                    vm.vButtonListShow[i].bShowInBottomBar = true;  
                }

                CheckShowPopWindow(nShowCount);  
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Clears bShowInBottomBar from index nShowCount to the end of vButtonListShow. A count of
        /// 0 means none was passed and is recomputed, which again gives 0 for an empty list. Does
        /// nothing when the popup was not created.
        /// </summary>
        private void CheckShowPopWindow(int nShowCount = 0)
        {
            try
            {
                if (popWin != null)
                {
                    if (0 == nShowCount)
                        nShowCount = GetNeedShowCount();
                    for (int i = nShowCount; i < vm.vButtonListShow.Count; ++i)
                    {
                        vm.vButtonListShow[i].bShowInBottomBar = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ShowMoreBtnWin()
        {
            try
            {
                // Re-applies the split with the current max count before opening, since that count
                // may have changed since ShowAllExtraButtons.
                CheckShowPopWindow(); 

                popWin.IsOpen = true;
                
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void BtnMoreGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (popWin != null && popWin.IsVisible)
                popWin.HideWindow();
        }
        /// <summary>
        /// Walks up the visual tree and returns the first ancestor whose runtime type's full name
        /// equals type exactly, so a subclass does not match. Returns null if the root is passed
        /// without a match.
        /// </summary>
        private DependencyObject FindParent(DependencyObject obj, string type)
        {
            DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(obj);
            while (parent != null)
            {
                if (parent.GetType().ToString() == type)
                {
                    break;
                }
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }

            return parent;
        }
        public void InitCtrl()
        {
            DependencyObject parent = FindParent(this, "Zenterix.WatchPageEx.Left.Extra.ExtraView");
            if (parent != null)
            {
                _toolBar = (parent as UserControl); 
                //订阅toolbar的宽度变化事件
                if (_toolBar != null)
                {
                    _toolBar.SizeChanged += OnParentSizeChange ;
                    ResetShowMaxCount((int)_toolBar.ActualWidth);
                }

            }
        }

        void OnParentSizeChange(object sender, SizeChangedEventArgs e)
        {
            ResetShowMaxCount((int)_toolBar.ActualWidth);//事件参数的大小并不一定准确
        }

        /// <summary>
        /// Hands a changed toolbar width to the model and stores it in oldToolBarWidth. Widths
        /// under 50 are dropped without being stored: after 300, a width of 40 leaves 300 as the
        /// last width, and a later 300 is then skipped.
        /// </summary>
        public void ResetShowMaxCount(int width)
        {
            try
            {
                if (_toolBar == null)
                    return;

                if (vm.oldToolBarWidth == width)//保证只在有变化的时候才重新设定显示数量
                    return;

                if (width < 50)
                    return;

                vm.oldToolBarWidth = width;

                ExtraBtnsMgrModel.Instance.CheckCanShowButtons();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The click is reported with the room's anchor uid, game id and room id before the popup
        /// check, so it is sent even when there is no popup. bMoreBtnWinFocus is set even if
        /// opening failed, since ShowMoreBtnWin logs its own errors.
        /// </summary>
        void OnClickDown(object sender, RoutedEventArgs e)
        {
            try
            {
                var tuples = new List<Tuple<string, string>>
                {
                    new Tuple<string, string> ("anchor_uid", ExtraBtnsMgrModel.Instance.lRoomPid.ToString()),
                    new Tuple<string, string> ("game_id", ExtraBtnsMgrModel.Instance.iRoomGameId.ToString()),
                    new Tuple<string, string> ("room_id", ExtraBtnsMgrModel.Instance.lRoomId.ToString()),
                    new Tuple<string, string> ("activity_name", "更多")
                };
                //互动通道入口按钮 点击事件
                WelriTo.ReportEventWithPropParam("click/live_interactive", "点击互动通道入口", tuples, "直播间", "互动通道");
                
                if (popWin == null)
                    return;

                ShowMoreBtnWin(); 
                vm.bMoreBtnWinFocus = true;
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void OnClickUp(object sender, RoutedEventArgs e)
        {
            if (popWin != null)
                popWin.HideWindow();  
        }

        /// <summary>
        /// Scrolls the popup list back to its top, and does nothing when there is no popup.
        /// </summary>
        public void ResetExtraPanel()
        {
            popWin?.ResetExtraScrollPanel();
        }
    }
}
