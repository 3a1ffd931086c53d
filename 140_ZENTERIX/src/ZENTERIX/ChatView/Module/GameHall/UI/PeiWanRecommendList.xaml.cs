/*
 * Recommendation list whose bindings resolve against the shared GameHallVM. Clicking a service
 * button makes that service the only selected one in vm.vPeiWanServiceList and copies its
 * effective price into the view model. The more-services button toggles between the list's full
 * height and its initial height. Every handler catches and logs its own exceptions.
 */
using System;
using Zenterix.ChatView.Module.GameHall.Model;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using System.Windows;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// PeiWanRecommendList.xaml 的交互逻辑
    /// </summary>
    public partial class PeiWanRecommendList
    {
        /// <summary>
        /// The same singleton is used as DataContext, so handler writes show up in bindings.
        /// </summary>
        private GameHallVM vm;
        public PeiWanRecommendList()
        {
            try
            {
                // If InitializeComponent throws, vm stays null, and later handler calls fail
                // inside their own catch blocks.
                InitializeComponent();
                vm = GameHallVM.Instance;
                DataContext = vm;
            }
            catch (Exception exception)
            {
                LogHelper.GameHallLogError(exception.Message);
            }
        }
        
        /// <summary>
        /// 点击陪玩服务详情
        /// </summary>
        private void AccompanyServiceItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                if (sender is AccompanyServiceButton)
                {
                    //非选中才允许选择
                    var tag = (sender as AccompanyServiceButton)?.Tag;
                    if (tag == null)
                    {
                        return;
                    }
                    
                    var currentServiceItem = tag as AccompanyServiceInfo;
                    
                    if (currentServiceItem == null)
                    {
                        return;
                    }

                    // Clicking the service that is already selected changes nothing, so a click
                    // never clears the selection.
                    if (currentServiceItem.bSelected)
                    {
                        return;
                    }
                    
                    foreach (AccompanyServiceInfo item in vm.vPeiWanServiceList)
                    {
                        // Selection compares iIndex values. Example: clicking index 2 in items 0,
                        // 1, 2 clears items 0 and 1 and selects item 2. If several items share an
                        // index, all of them are selected and the last one wins
                        // peiwanSelectService.
                        item.bSelected = currentServiceItem.iIndex == item.iIndex;

                        if (item.bSelected)
                        {
                            vm.peiwanSelectService = item;

                            // The effective price is the discount price only when bHasDiscount is
                            // set.
                            vm.iCurSelectPeiWanServicePrice = item.bHasDiscount ? item.iDiscountPrice : item.iOriginalPrice;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                LogHelper.GameHallLogError(error.Message);
            }
        }

        /// <summary>
        /// 更多服务
        /// </summary>
        private void btnMorePeiWan_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // Each click flips the state, and the shown height follows the new value.
                vm.bAccompanyServiceExpand = !vm.bAccompanyServiceExpand;

                if (vm.bAccompanyServiceExpand)
                {
                    vm.iAccompanyServiceShowHeight = vm.iPeiWanServiceTotalHeight;
                    
                }
                else
                {
                    vm.iAccompanyServiceShowHeight = vm.iPeiWanServiceinitialHeight;
                }
            }
            catch (Exception error)
            {
                LogHelper.GameHallLogError(error.Message);
            }
        }

        /// <summary>
        /// 支付下单
        /// </summary>
        private void btnPayOrder_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
