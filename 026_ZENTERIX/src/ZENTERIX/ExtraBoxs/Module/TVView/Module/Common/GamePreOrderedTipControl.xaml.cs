/*
 * Tip control bound to TVViewModel.Instance() that SetContainer places into a host Grid. Its
 * confirm and close buttons both lead to HandleCloseGamePreOrderedTip, which hides the tip through
 * the view model, stores the auto-download choice from the check box and reports a click event
 * naming the button used.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.Common
{
    /// <summary>
    /// GamePreOrderedTipControl.xaml 的交互逻辑
    /// </summary>
    public partial class GamePreOrderedTipControl : UserControl
    {
        public GamePreOrderedTipControl()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                if (Parent != null && Parent != gr)
                {
                    (Parent as Grid)?.Children.Clear();
                }

                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        private void Confirm_OnClick(object sender, RoutedEventArgs e)
        {
            HandleCloseGamePreOrderedTip("know");
        }

        private void CloseBtn_Clicked(object sender, RoutedEventArgs e)
        {
            HandleCloseGamePreOrderedTip("close");
        }

        private void HandleCloseGamePreOrderedTip(string clickedButton)
        {
            TVViewModel vm = TVViewModel.Instance();
            // IsChecked is a nullable bool, so an indeterminate (null) box counts as not checked,
            // the same as false.
            bool isAuto = CheckBox.IsChecked == true;
            vm.bShowGamePreOrderedTip = false;
            vm.MarkGameAutoDownload(isAuto);
            // Example: checking the box and then pressing the close button reports button_name
            // "close" and is_auto "1"; the game id is the view model's current iMobileGameId as
            // text.
            List<Tuple<string, string>> param = new List<Tuple<string, string>>()
            {
                new Tuple<string, string>("gameid", vm.iMobileGameId.ToString()),
                new Tuple<string, string>("button_name", clickedButton),
                new Tuple<string, string>("is_auto", isAuto ? "1" : "0"),
                new Tuple<string, string>("cur_fromid", "web_liveroom_uptv")
            };
            WelriTo.ReportEventWithPropParam("click/game_order_success", "点击预约成功弹窗", param);
        }
    }
}
