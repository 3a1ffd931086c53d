/*
 * Hosts the treasure box button and popup, and uses the shared TreasureBoxVm singleton as its
 * DataContext. It registers itself as the view model's BoxView so that item controls can close its
 * popup. A gray filter on the popup grid follows the view model's flag. The flag is applied once
 * at construction and again on each TreasureBoxActGrayFilter event. Clicking the button opens the
 * popup and reports a click event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TreasureBox
{
    /// <summary>
    /// TreasureBoxView.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxView : UserControl
    {
        private TreasureBoxVm vm;

        public TreasureBoxView()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            vm = TreasureBoxVm.Instance;
            // With no view model, the view stays unbound and never gets gray filter updates.
            if (vm == null) return;
            DataContext = vm;
            vm.BoxView = this;
            vm.TreasureBoxActGrayFilter += OnTreasureBoxActGrayFilter;
            // Subscribing first and then applying the stored result means a flag set before this
            // view existed still takes effect.
            SetTreasureBoxActGrayFilter(vm.TreasureBoxActGrayFilterResult);
        }


        private void OnTreasureBoxActGrayFilter(bool result)
        {
            // The event handler queues the change through Helper.InvokeOnUIAsync, because WPF
            // elements may only be changed on their own thread.
            Helper.InvokeOnUIAsync(() =>
            {
                SetTreasureBoxActGrayFilter(result);
            });
        }

        private void SetTreasureBoxActGrayFilter(bool result)
        {
            try
            {
                GrayFilter grayFilter = null;
                // A false result leaves the filter null, which removes any gray effect already
                // set.
                if (result)
                {
                    grayFilter = new GrayFilter();
                }
                TreasurePopupGrid.Effect = grayFilter;
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", e.Message, 2);
            }
        }
 
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops the mouse-down from reaching parent elements.
            e.Handled = true;
        }

        private void TreasureBoxBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                TreasurePopup.IsOpen = true;
                
                List<Tuple<string, string>> param = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("anchor_uid", vm.CurPid.ToString()),
                    new Tuple<string, string>("game_id", vm.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", vm.CurRoomId.ToString()),
                };
                WelriTo.ReportEventWithPropParam("click/treasurechest", "点击百宝箱按钮", param, "直播间",
                    "百宝箱");
                
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message, 2);
            }
        }
    }
}
