/*
 * Drives the chat panel's effect-filter toolbar button and a popup of four checkboxes for entry,
 * gift, gift-effect and easter-egg displays. Construction starts a worker thread that loads the
 * ToolBarVM filter setting and hands it to ChatViewVM for saving. That thread then queues a button
 * refresh on the UI thread and subscribes to ActUpdateFilterButton. Opening the popup copies the
 * setting into the checkboxes, and each checkbox click writes one flag back to the same setting
 * object, reports the click, refreshes the buttons and saves the setting again. The setting lives
 * in ToolBarVM, so other code that changes it must raise ActUpdateFilterButton to keep the buttons
 * in step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls;
using Zenterix.ChatView.UI;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.ChatView.Module.ToolBar;

namespace Zenterix.ChatView.Module.ToolBar
{
    /// <summary>
    /// EffectFilterCtrl.xaml 的交互逻辑
    /// 聊天区面板屏蔽特效及礼物显示
    /// </summary>
    public partial class EffectFilterCtrl : UserControl
    {
        /// <summary>
        /// Set once from ToolBarVM.Instance in the constructor and used for the setting load and
        /// the anchor tip.
        /// </summary>
        private ToolBarVM vm;

        public EffectFilterCtrl()
        {
            InitializeComponent();
            this.vm = ToolBarVM.Instance;

            try
            {
                // The load runs off the UI thread so the constructor returns without waiting for
                // it; InitAsync sends its control update back through InvokeOnUIAsync.
                Thread thread = new Thread(() =>InitAsync());
                thread.Start();
            }
            catch { }
        }

        private void InitAsync()
        {
            try
            {
                // Loading must come before the save and the first refresh below, since both read
                // vm.EffectFilterSetting.
                vm.CheckLoadEffectFilterSetting();
                ChatView.ViewModel.ChatViewVM.Instance.SaveEffectFilterSetting(vm.EffectFilterSetting);

                // Controls may only be touched on the UI thread, so the refresh is queued instead
                // of being called from this worker thread.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => UpdateBtnState());

                // Subscribed after the first refresh; later raises of ActUpdateFilterButton call
                // UpdateBtnState directly on whatever thread raises the event.
                ToolBarVM.Instance.ActUpdateFilterButton += UpdateBtnState;
            }
            catch { }
        }

        private void UpdateBtnState()
        {
            try
            {
                var setting = ToolBarVM.Instance.EffectFilterSetting;
                // Until a setting is loaded nothing changes, so both buttons keep their XAML
                // visibility.
                if (setting == null) return;

                // Any one of the four flags counts; e.g. only FilterEnter true gives hasFilter
                // true, which shows FilterBtn and collapses NoFilterBtn, so exactly one of the two
                // is visible.
                var hasFilter = setting.FilterGift || setting.FilterGiftEffect || setting.FilterEnter || setting.FilterEasterEgg;
                FilterBtn.Visibility = hasFilter ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                NoFilterBtn.Visibility = hasFilter ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
            catch { }
        }

        private void FilterBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The room owner id, game id and room id go out as properties with the popup-open
                // report.
                var listRet = new List<Tuple<string, string>>();
                listRet.Add(new Tuple<string, string>("anchor_uid", ToolBarVM.Instance._lRoomPid.ToString()));
                listRet.Add(new Tuple<string, string>("game_id", ChatView.ViewModel.ChatViewVM.Instance.iRoomGameId.ToString()));
                listRet.Add(new Tuple<string, string>("room_id", ChatView.ViewModel.ChatViewVM.Instance.iRoomId.ToString()));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/animation_block_settings", "", listRet, "直播间", "弹幕聊天/屏蔽功能");

                // The checkboxes are resynced from the setting each time the popup opens, so they
                // reflect changes made since the last open.
                var setting = ToolBarVM.Instance.EffectFilterSetting;
                if (setting != null)
                {
                    this.btnFilterEnter.IsChecked = setting.FilterEnter;
                    this.btnFilterGift.IsChecked = setting.FilterGift;
                    this.btnFilterGiftEffect.IsChecked = setting.FilterGiftEffect;
                    this.btnFilterEasterEgg.IsChecked = setting.FilterEasterEgg;
                }

                // For an anchor user with a tip control present, the tip is closed before the
                // popup opens.
                if (ToolBarVM.Instance._bAnchor && vm.ctrlanchortip != null) vm.ctrlanchortip.CloseAnchorTip();

                this.FilterPopup.IsOpen = true;
            }
            catch { }
        }

        private void FilterCheckBox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var cb = sender as FXCheckBox;
                if (cb == null) return;

                var setting = ToolBarVM.Instance.EffectFilterSetting;
                // The tag selects which flag this checkbox controls; if it matches none of the
                // four case labels, no flag changes and no option report is sent, but the refresh
                // and save below still run.
                var tag = cb.Tag.ToString();

                // Built once with the three room properties; the matching case below appends type
                // and status before reporting.
                List<Tuple<string, string>> listRet = null;
                try
                {
                    listRet = new List<Tuple<string, string>>();
                    listRet?.Add(new Tuple<string, string>("anchor_uid", ToolBarVM.Instance._lRoomPid.ToString()));
                    listRet?.Add(new Tuple<string, string>("game_id", ChatView.ViewModel.ChatViewVM.Instance.iRoomGameId.ToString()));
                    listRet?.Add(new Tuple<string, string>("room_id", ChatView.ViewModel.ChatViewVM.Instance.iRoomId.ToString()));
                }
                catch { }
                // Each case copies the checkbox state into one flag, with a null IsChecked
                // counting as false. It reports type 1 to 4 for enter, gift, gift effect and
                // easter egg, and status 1 when the display is now filtered and 0 when it is not;
                // e.g. checking the gift box sends type 2, status 1.
                switch (tag)
                {
                    case "FilterEnter":
                        setting.FilterEnter = cb.IsChecked.GetValueOrDefault(false);
                        try
                        {
                            listRet?.Add(new Tuple<string, string>("type", "1"));
                            var state = setting.FilterEnter ? "1" : "0";
                            listRet?.Add(new Tuple<string, string>("status", state));
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/animation_block_option", "点击屏蔽功能选项", listRet, "直播间", "弹幕聊天/屏蔽功能");
                        }
                        catch { }
                        break;
                    case "FilterGift":
                        setting.FilterGift = cb.IsChecked.GetValueOrDefault(false);
                        try
                        {
                            listRet?.Add(new Tuple<string, string>("type", "2"));
                            var state = setting.FilterGift ? "1" : "0";
                            listRet?.Add(new Tuple<string, string>("status", state));
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/animation_block_option", "点击屏蔽功能选项", listRet, "直播间", "弹幕聊天/屏蔽功能");
                        }
                        catch { }
                        break;
                    case "FilterGiftEffect":
                        setting.FilterGiftEffect = cb.IsChecked.GetValueOrDefault(false);
                        try
                        {
                            listRet?.Add(new Tuple<string, string>("type", "3"));
                            var state = setting.FilterGiftEffect ? "1" : "0";
                            listRet?.Add(new Tuple<string, string>("status", state));
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/animation_block_option", "点击屏蔽功能选项", listRet, "直播间", "弹幕聊天/屏蔽功能");
                        }
                        catch { }
                        break;
                    case "FilterEasterEgg":
                        setting.FilterEasterEgg = cb.IsChecked.GetValueOrDefault(false);
                        try
                        {
                            listRet?.Add(new Tuple<string, string>("type", "4"));
                            var state = setting.FilterEasterEgg ? "1" : "0";
                            listRet?.Add(new Tuple<string, string>("status", state));
                            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/animation_block_option", "点击屏蔽功能选项", listRet, "直播间", "弹幕聊天/屏蔽功能");
                        }
                        catch { }
                        break;
                }

                // The flag is already changed on the setting, so the queued refresh sees it; the
                // save then passes that same object to ChatViewVM.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => UpdateBtnState());

                ChatView.ViewModel.ChatViewVM.Instance.SaveEffectFilterSetting(setting);
            }
            catch { }
        }
    }
}
