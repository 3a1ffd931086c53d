/*
 * Popup for switching the match team view and adjusting its game and team audio volumes, with
 * bindings and handlers sharing the WatchVM singleton. Clicking a team button marks only that
 * entry as selected and picks normal audio for an official view or team audio otherwise. It then
 * stores the entry as the current view, starts playback and reports the click. Both sliders
 * forward volume to exeMgr only in team-audio mode while the popup is open. Any exception in a
 * handler is swallowed, so a failed step leaves later steps undone.
 */
using Zenterix.WatchPageEx.ViewModel;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace Zenterix.WatchPageEx.ToolWnd.Module.MatchTeamViewAudio
{
    /// <summary>
    /// MatchTeamViewAudioPopup.xaml 的交互逻辑
    /// 队视与音频控件
    /// </summary>
    public partial class MatchTeamViewAudioPopup : Popup
    {
        WatchVM vm = null;

        public MatchTeamViewAudioPopup()
        {
            InitializeComponent();

            // DataContext and vm refer to the same singleton, so XAML bindings and these handlers
            // read and write one shared state.
            this.DataContext = vm = WatchVM.Instance;
        }


        /// <summary>
        /// 进队视按钮
        /// </summary>
        private void MatchTeamViewButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (!(sender is MatchTeamViewButton)) { return; }
                MatchTeamViewInfo info = (sender as MatchTeamViewButton).Tag as MatchTeamViewInfo;
                if (info == null) { return; }
                // Re-clicking the current view does nothing; if curSelectViewItem is null, this
                // line throws and the empty catch ignores the click.
                if (info.sLocalTeamId == vm.curSelectViewItem.sLocalTeamId) { return; }

                // Exactly one entry ends up selected: every item is reset by comparing team ids,
                // rather than toggling the old and new items.
                foreach (var item in vm.vMatchTeamViews)
                    item.bSelected = item.sLocalTeamId == info.sLocalTeamId;
                if (info.bIsOfficialView)
                    vm.eMatchAudioType = WatchVM.MatchAudioMode.kNormal;
                else
                    vm.eMatchAudioType = WatchVM.MatchAudioMode.kTeamAudio;

                vm.curSelectViewItem = info;
                vm.PlayMatchViewVideo();

                List<Tuple<string, string>> reportParam = vm.GetTeamViewReportParam(info);
                WelriTo.ReportEventWithPropParam("click/livevoice_choose_panel", "", reportParam, "直播间");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 调整游戏音频音量
        /// </summary>
        private void sliderGame_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // The game volume is sent with an empty stream name, while the team slider below
                // sends its own volume with the selected view's audio stream name.
                if (!(vm.eMatchAudioType == WatchVM.MatchAudioMode.kTeamAudio)) { return; }
                if (!this.IsOpen) { return; }

                vm.exeMgr.NoticeVolume(vm.iVolume, "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 调整队伍音频音量
        /// </summary>
        private void sliderTeam_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (!(vm.eMatchAudioType == WatchVM.MatchAudioMode.kTeamAudio)) { return; }
                if (!this.IsOpen) { return; }

                vm.exeMgr.NoticeVolume(vm.iMatchTeamVolume, vm.curSelectViewItem.sAudioStreamName);
            }
            catch
            {
            }
        }
    }
}
