/*
 * Service panel whose bindings resolve against the shared GameHallVM. Its selection and expand
 * handlers update vm.vPeiWanServiceList, the selected service, its price and the shown height. The
 * order button posts a TelmeTo jump for the skill in the button's DataContext and sends a
 * click/live_skill_order report. Each handler catches and logs its own exceptions, so a failed
 * click leaves earlier state untouched.
 */
using System;
using Zenterix.ChatView.Module.GameHall.Model;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// PeiWanServerPanel.xaml 的交互逻辑
    /// </summary>
    public partial class PeiWanServerPanel
    {
        /// <summary>
        /// Assigned in the constructor; if InitializeComponent throws, vm stays null, and every
        /// handler then fails inside its own catch.
        /// </summary>
        private GameHallVM vm;
        public PeiWanServerPanel()
        {
            try
            {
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

                    // An already selected service ignores further clicks, so one service always
                    // stays chosen once picked.
                    if (currentServiceItem.bSelected)
                    {
                        return;
                    }
                    
                    foreach (AccompanyServiceInfo item in vm.vPeiWanServiceList)
                    {
                        // Items are matched by iIndex. For items 0, 1 and 2, clicking 1 leaves
                        // only item 1 selected; duplicate iIndex values would select several
                        // items, with the last one becoming peiwanSelectService.
                        item.bSelected = currentServiceItem.iIndex == item.iIndex;

                        if (item.bSelected)
                        {
                            vm.peiwanSelectService = item;

                            // The discount price replaces the original price only when
                            // bHasDiscount is true.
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
                // Flipping first means the shown height always matches the new expand state: total
                // height when expanded, initial height when collapsed.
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
            try
            {
                if (sender is Button button)
                {
                    // The clicked button's DataContext must be an AccompanyServiceInfo; any other
                    // context makes the click do nothing.
                    if (button.DataContext is AccompanyServiceInfo)
                    {
                        var skillInfo = button.DataContext as AccompanyServiceInfo;
                        // The jump URL carries the current vm.lCurPid as master_uid and the
                        // service's iSkillId as skill_id, with the same source type 207 that the
                        // report sends.
                        var sUrl = $"https://live.example?telmeto=accompanymasterpage&srctype=207&master_uid={vm.lCurPid}&skill_id={skillInfo.iSkillId}";
                        // The message is posted before the report, so a failure while building the
                        // report cannot stop the jump.
                        MsgService.PostMsg(new TelmeTo
                        {
                            sUrl =sUrl,
                            sSource = "GameHall"
                        });
                        var paramsList = new List<Tuple<string, string>>(){
                            new Tuple<string, string>("master_uid", vm.lCurPid.ToString()),
                            new Tuple<string, string>("skill_id", skillInfo.iSkillId.ToString()),
                            new Tuple<string, string>("price", skillInfo.bHasDiscount ? skillInfo.iDiscountPrice.ToString() : skillInfo.iOriginalPrice.ToString()),
                            new Tuple<string, string>("src_type", 207.ToString()),
                            new Tuple<string, string>("scene", 0.ToString()),
                        };
                        WelriTo.ReportEventWithPropParam(
                            "click/live_skill_order", "",
                            paramsList, "直播间", "游戏厅");
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.GameHallLogError(exception.Message);
            }
        }
    }
}
