/*
 * A questionnaire window that asks why the user closed the scan-to-authorize popup for a mini game
 * or applet. It binds to the shared QuestionairVM singleton, so the reason list and its selections
 * live on across window instances while the process runs. ShowWnd builds six fixed reasons the
 * first time, picking the wording from vm.WxType, then shows the window and reports the exposure.
 * Toggling a reason or typing free text keeps vm.bBtnEnabled up to date. Submit reports the chosen
 * reasons as 1-based positions, with one extra position for free text, then shows a toast and
 * closes.
 */
using Zenterix.Advertise.WeChatGame.ViewModel;
using BelvaTra.MsgBox;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace Zenterix.Advertise.WeChatGame.View
{
    /// <summary>
    /// QuestionnaireWnd.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionnaireWnd : Window
    {
        public IntPtr hwndParent = System.IntPtr.Zero;
        private QuestionairVM vm;

        public QuestionnaireWnd()
        {
            InitializeComponent();
            // Every window instance shares one view model, so state set in an earlier window is
            // still there.
            this.DataContext = vm = QuestionairVM.Instance;
        }

        public void ShowWnd()
        {
            try
            {
                // 初始化数据
                if (vm.reasons == null)
                {
                    var strOpenWeChat = "不想玩微信小游戏";
                    WxHelpText.Text = "我们想了解您对于PC小游戏的意见，您的回答将对我们有很大的帮助！";
                    WxCloseText.Text = "您关闭 小游戏扫码授权弹窗 的原因是（可多选）";
                    // Type "1" switches both prompts and the third reason to applet wording; any
                    // other value keeps the mini-game wording.
                    if (vm.WxType == "1")
                    {
                        strOpenWeChat = "不想用微信小程序";
                        WxHelpText.Text = "我们想了解您对于PC小程序的意见，您的回答将对我们有很大的帮助！";
                        WxCloseText.Text = "您关闭 小程序扫码授权弹窗 的原因是（可多选）";
                    }
                    // The order matters: submit reports each selected reason by its position plus
                    // one, so reordering changes the reported option numbers.
                    vm.reasons = new System.Collections.ObjectModel.ObservableCollection<Model.QuestionnaireModel>()
                    {
                        new Model.QuestionnaireModel(false, "单纯不想扫码"),
                        new Model.QuestionnaireModel(false, "手机不在身边"),
                        new Model.QuestionnaireModel(false, strOpenWeChat),
                        new Model.QuestionnaireModel(false, "点错了"),
                        new Model.QuestionnaireModel(false, "手机没有安装微信客户端"),
                        new Model.QuestionnaireModel(false, "不知道应该用微信扫码")
                    };
                }
                BaseItmesCtrl.ItemsSource = vm.reasons;
                this.Show();

                // Sent on every ShowWnd call, including when an existing window is shown again.
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/game_questionnaire", "曝光小游戏调查问卷", null);
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                var ptBody = e.GetPosition(this);
                // As in the login guide window, only the top 35-pixel title band starts a drag.
                if (ptBody.Y > 35)
                {
                    // 不是标题，则不支持拖动
                    return;
                }

                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    // 可以拖动
                    this.DragMove();
                }
            }
            catch { }
        }

        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Queued to the UI thread; the close report is sent before the window closes.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/game_questionnaire_close", "点击小游戏调查问卷关闭按钮", null);
                    this.Close();
                }
                catch (Exception ex)
                {
                    BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
                }
            });
        }

        private void Selected_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The clicked row's item is found by iIndex and its selection flipped; the loop
                // stops at the first match.
                var model = (sender as FrameworkElement).DataContext as Model.QuestionnaireModel;
                bool bSelect = false;
                for (int i = 0; i < vm.reasons.Count; i++)
                {
                    if (model.iIndex == vm.reasons[i].iIndex)
                    {
                        vm.reasons[i].bSelected = !vm.reasons[i].bSelected;
                        if (vm.reasons[i].bSelected)
                        {
                            bSelect = true;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // A reason just switched on enables submit directly. A reason switched off, or no
                // match at all, falls back to CheckEnabled, because other reasons or free text may
                // still allow submitting.
                if (!bSelect)
                {
                    vm.CheckEnabled();
                }
                else
                {
                    vm.bBtnEnabled = true;
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
            }
        }

        private void tbMultiLine_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hides the placeholder text while the box has focus.
                this.otherReasonTb.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
            }
        }

        private void tbMultiLine_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // The placeholder comes back only if the box holds nothing but whitespace.
                if (string.IsNullOrEmpty(tbMultiLine.Text.Trim()))
                {
                    this.otherReasonTb.Visibility = Visibility.Visible;
                }
                else
                {
                    this.otherReasonTb.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
            }
        }

        private void tbMultiLine_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The trimmed text goes into the view model; non-empty text enables submit at
                // once, and empty text makes CheckEnabled decide.
                vm.sOtherReason = this.tbMultiLine.Text.Trim();
                if (string.IsNullOrEmpty(vm.sOtherReason))
                {
                    vm.CheckEnabled();
                }
                else
                {
                    vm.bBtnEnabled = true;
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
            }
        }

        private void UploadBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks are ignored until a reason is selected or free text is entered.
                if (!vm.bBtnEnabled)
                {
                    return;
                }
                string sEvent = "click/game_questionnaire_submit";
                string sOptions = "";
                // Example: reasons 1 and 3 selected plus free text gives "1,3,7", with 7 being six
                // reasons plus one. Only reason 2 selected gives "2,", and the trailing comma is
                // trimmed to "2".
                for (int i = 0; i < vm.reasons.Count; i++)
                {
                    if (vm.reasons[i].bSelected)
                    {
                        sOptions += string.Format("{0},", i + 1);
                    }
                }
                if (!string.IsNullOrWhiteSpace(vm.sOtherReason))
                {
                    sOptions += string.Format("{0}", vm.reasons.Count + 1);
                }
                if (sOptions.Last() == ',')
                {
                    sOptions = sOptions.Remove(sOptions.Length - 1);
                }
                // Content is the trimmed free text and may be empty.
                var listParam = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("options", sOptions),
                    new Tuple<string, string>("content", vm.sOtherReason)
                };
                BelvaTra.Report.WelriTo.ReportEventWithPropParam(sEvent, "曝光小游戏调查问卷", listParam);
                ShowToast("感谢您的宝贵时间和反馈！", this.hwndParent);
                this.Close();
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "调查问卷" + ex.ToString());
            }
        }

        private void ShowToast(string sToast, IntPtr hwndOwner)
        {
            var option = new ToastOption();
            option.ToastType = ToastType.Success;
            option.ToastText = sToast;
            MsgBoxService.ShowToast(option);
        }
    }
}
