/*
 * Runs the barrage (danmaku) settings control: a toggle that turns barrage display on or off, and
 * a hover popup of radio buttons for font size, opacity and screen area. Each handler writes the
 * new value into the VodPlayerVM singleton, which is also the DataContext. It then calls
 * DoOnBarrageSettingChange and reports a click/danmu_setting event with the current video id, the
 * setting category and the chosen option. The popup opens when the pointer enters the button. A
 * 300 ms timer then checks two hover flags, kept by the button and popup-grid enter/leave
 * handlers, and closes the popup on the UI thread once neither flag is set.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;
using BelvaTra;
using BelvaTra.UI.Controls.Buttons;
using System.Timers;

namespace Zenterix.VideoPage.Module.VodPlayer.Barrage
{
    /// <summary>
    /// BarrageViewSetting.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageViewSetting : UserControl
    {
        /// <summary>
        /// Same object as the DataContext, so values written here are the ones the XAML bindings
        /// read.
        /// </summary>
        VodPlayerVM vm;
        /// <summary>
        /// Created on the first hover and reused. With the default auto-reset it fires every 300 ms
        /// while running, and only the close path stops it.
        /// </summary>
        private Timer _barrageHideTimer;

        public BarrageViewSetting()
        {
            InitializeComponent();
            vm = VodPlayerVM.Instance;
            this.DataContext = vm;
        }

        private void OnClickBarrage(object sender, RoutedEventArgs e)
        {
            try
            {
                // Flipped first so the change notification and the report below both see the new
                // state.
                vm.bShowBarrage = !vm.bShowBarrage;

                vm.DoOnBarrageSettingChange();

                if (vm.bShowBarrage && vm != null)
                {
                    // Only when barrage has just been switched on: the seek position is iStartTime
                    // multiplied by 1000, e.g. 12 becomes 12000.
                    vm.DoOnManualChangeVideoSeek(vm.iStartTime * 1000);
                }

                // The option value reflects the state after the toggle: 开 when barrage is now
                // shown, 关 when hidden.
                List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                dataList?.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                dataList?.Add(new Tuple<string, string>("category", "弹幕开关"));
                dataList?.Add(new Tuple<string, string>("option", vm.bShowBarrage ? "开" : "关"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/danmu_setting", "点击弹幕设置按钮", dataList, "视频详情页", "弹幕设置");
            }
            catch (Exception ex)
            {
                // The toggle is not rolled back on failure; the error is only logged.
                LogHelper.LogError(ex.Message);
            }
          
        }

        /// <summary>
        /// Marks the button as hovered, makes sure the hide timer is running, and opens the popup
        /// if it is closed.
        /// </summary>
        private void barrageCtrl_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bBarrageBtnHover = true;
                if (_barrageHideTimer == null)
                {
                    _barrageHideTimer = new Timer();
                    //还是需要给个间隔时间，否则可能会闪
                    _barrageHideTimer.Interval = 300;
                    _barrageHideTimer.Elapsed += BarrageHideTimer_Elapsed;
                }
                // Starting only when idle means repeated enters neither restart nor stack the
                // timer.
                if (!_barrageHideTimer.Enabled)
                {
                    _barrageHideTimer.Start();
                }
                // Radio states are synced only when the popup goes from closed to open, so they
                // match whatever the view model holds at that moment.
                if (!barragePopup.IsOpen)
                {
                    barragePopup.IsOpen = true;
                    InitBarrageBtnCheckState();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }
        /// <summary>
        /// Copies the three view-model settings onto their radio buttons. Font size is not in
        /// ascending order: Low is 1, Mid is 0 and High is 2. A value outside a group's range
        /// leaves every button in that group unchecked.
        /// </summary>
        private void InitBarrageBtnCheckState()
        {
            try
            {
                this.fontSizeLow.IsChecked = (vm.iBarrageFont == 1);
                this.fontSizeMid.IsChecked = (vm.iBarrageFont == 0);
                this.fontSizeHig.IsChecked = (vm.iBarrageFont == 2);

                this.transLow.IsChecked = (vm.iBarrageOpacity == 0);
                this.transMid.IsChecked = (vm.iBarrageOpacity == 1);
                this.transHig.IsChecked = (vm.iBarrageOpacity == 2);

                this.modeTop.IsChecked = (vm.iBarrageMode == 0);
                this.modeHalf.IsChecked = (vm.iBarrageMode == 1);
                this.modeFull.IsChecked = (vm.iBarrageMode == 2);
                this.modeGreatFull.IsChecked = (vm.iBarrageMode == 3);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Raised by System.Timers.Timer on a thread-pool thread, not the UI thread, so touching
        /// the popup must be dispatched.
        /// </summary>
        private void BarrageHideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Cheap early exit that avoids a UI dispatch on every tick while the pointer is
                // still over the button or the popup.
                if (vm.bBarrageBtnHover || vm.bBarragePopupHover)
                {
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Checked again on the UI thread because the pointer may have re-entered
                        // between the tick and this callback running.
                        if (vm.bBarrageBtnHover || vm.bBarragePopupHover)
                        {
                            return;
                        }
                        // Stopping here lets the next mouse enter start the timer afresh.
                        _barrageHideTimer.Stop();
                        barragePopup.IsOpen = false;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }

                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Clears only the flag; the popup closes on a later timer tick if the popup grid is not
        /// hovered either.
        /// </summary>
        private void barrageCtrl_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bBarrageBtnHover = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the popup open while the pointer moves from the button into the popup area.
        /// </summary>
        private void Grid_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bBarragePopupHover = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Grid_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bBarragePopupHover = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Maps the clicked radio's name to a font code: fontSizeLow to 1 (小), fontSizeMid to 0
        /// (中), fontSizeHig to 2 (大).
        /// </summary>
        private void fontsize_Click(object sender, RoutedEventArgs e)
        {
            BelvaTra.UI.Controls.Buttons.FXTextRadio btn = sender as BelvaTra.UI.Controls.Buttons.FXTextRadio;
            if (btn == null)
                return;
            string sOption=string.Empty;
            switch (btn.Name)
            {
                case "fontSizeLow":
                    vm.iBarrageFont = 1;
                    sOption = "小";
                    break;
                case "fontSizeMid":
                    vm.iBarrageFont = 0;
                    sOption = "中";
                    break;
                case "fontSizeHig":
                    vm.iBarrageFont = 2;
                    sOption = "大";
                    break;
                // For any other name the setting is left unchanged, but the notification and the
                // report still run, with an empty option.
                default:
                    break;
            }
            vm.DoOnBarrageSettingChange();

            try
            {
                List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                dataList?.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                dataList?.Add(new Tuple<string, string>("category", "字体大小"));
                dataList?.Add(new Tuple<string, string>("option", sOption));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/danmu_setting", "点击弹幕设置按钮", dataList, "视频详情页", "弹幕设置");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
           
        }

        /// <summary>
        /// Maps the clicked radio's name to an opacity code: transLow to 0 (低), transMid to 1 (中),
        /// transHig to 2 (高). Then it notifies and reports in the same way as the font handler.
        /// </summary>
        private void trans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.UI.Controls.Buttons.FXTextRadio btn = sender as BelvaTra.UI.Controls.Buttons.FXTextRadio;
                if (btn == null)
                    return;
                string sOption = string.Empty;
                switch (btn.Name)
                {
                    case "transLow":
                        vm.iBarrageOpacity = 0;
                        sOption = "低";
                        break;
                    case "transMid":
                        vm.iBarrageOpacity = 1;
                        sOption = "中";
                        break;
                    case "transHig":
                        vm.iBarrageOpacity = 2;
                        sOption = "高";
                        break;
                    default:
                        break;
                }
                vm.DoOnBarrageSettingChange();

                List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                dataList?.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                dataList?.Add(new Tuple<string, string>("category", "透明度"));
                dataList?.Add(new Tuple<string, string>("option", sOption));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/danmu_setting", "点击弹幕设置按钮", dataList, "视频详情页", "弹幕设置");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Only IconTextRadio senders are handled; the button's Name selects the mode.
        /// </summary>
        private void mode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Zenterix.VideoPage.UI.IconTextRadio btn = sender as Zenterix.VideoPage.UI.IconTextRadio;
                if (btn == null)
                    return;          
                SetBarrageMode(btn.Name);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Maps a mode button name to a code: modeTop to 0 (1/3), modeHalf to 1 (半屏), modeFull to 2
        /// (不重叠), modeGreatFull to 3 (全屏). Unlike the font and opacity handlers, it also sets the
        /// matching button's IsChecked itself.
        /// </summary>
        private void SetBarrageMode(string sModelName)
        {
            try
            {                
                string sOption = string.Empty;
                switch (sModelName)
                {
                    case "modeGreatFull":
                        vm.iBarrageMode = 3;
                        this.modeGreatFull.IsChecked = true;
                        sOption = "全屏";
                        break;
                    case "modeFull":
                        vm.iBarrageMode = 2;
                        this.modeFull.IsChecked = true;
                        sOption = "不重叠";
                        break;
                    case "modeHalf":
                        vm.iBarrageMode = 1;
                        this.modeHalf.IsChecked = true;
                        sOption = "半屏";
                        break;
                    case "modeTop":
                        vm.iBarrageMode = 0;
                        this.modeTop.IsChecked = true;
                        sOption = "1/3";
                        break;
                    default:
                        break;
                }
                // An unknown name still reaches this point with the mode unchanged and an empty
                // option in the report.
                vm.DoOnBarrageSettingChange();

                List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                dataList?.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                dataList?.Add(new Tuple<string, string>("category", "弹幕位置"));
                dataList?.Add(new Tuple<string, string>("option", sOption));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/danmu_setting", "点击弹幕设置按钮", dataList, "视频详情页", "弹幕设置");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }
    }
}
