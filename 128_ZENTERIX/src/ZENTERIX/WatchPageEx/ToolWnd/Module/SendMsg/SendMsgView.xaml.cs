/*
 * Code-behind for the full-screen message input, binding the text box, send button, login link and
 * forbid-tip close button to the shared SendMsgVm singleton, which does the sending and holds the
 * focus flag. Enter and the send button both route through Speak, which sends the current text,
 * clears it on success and reports the event.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Report;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Zenterix.WatchPageEx.ToolWnd.Module.SendMsg.ViewModel;

namespace Zenterix.WatchPageEx.ToolWnd.Module.SendMsg
{
	/// <summary>
	/// SendMsgView.xaml 的交互逻辑
	/// </summary>
	public partial class SendMsgView : UserControl
	{
		public SendMsgView()
		{
			InitializeComponent();

			// Binding to the singleton means every instance of this view shares one view-model
			// state.
			DataContext = SendMsgVm.Instance;
		}

		/// <summary>
		/// The input is cleared and the event reported only when DoFullScreenSendMsg returns true;
		/// on false the text stays so the user can retry.
		/// </summary>
		private void Speak()
		{
			try
			{
				if (SendMsgVm.Instance.DoFullScreenSendMsg(TbInput.Text))
				{
					TbInput.Text = "";

					WelriTo.ReportEvent("click/audience/liveroom/fullscreen/send", "点击/观众端/直播间/全屏/发送");
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void InputGrid_MouseDown(object sender, MouseButtonEventArgs e)
		{
		}

		private void TbInput_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Enter with empty text does nothing, but the send button calls Speak without this
				// check, so empty text reaches DoFullScreenSendMsg from there.
				if (e.Key == Key.Return && TbInput.Text.Length > 0)
				{
					Speak();
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void TbInput_GotFocus(object sender, RoutedEventArgs e)
		{
			// Both the focus and keyboard-focus handlers set the same flag, so either event is
			// enough to mark the box focused.
			SendMsgVm.Instance.bTextboxFocused = true;
		}

		private void TbInput_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			SendMsgVm.Instance.bTextboxFocused = true;
		}

		private void TbInput_LostFocus(object sender, RoutedEventArgs e)
		{
			SendMsgVm.Instance.bTextboxFocused = false;
		}

		private void TbInput_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			SendMsgVm.Instance.bTextboxFocused = false;
		}

		private void LoginTips_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				bool result;
				// If parsing fails, result stays false, so only a change to visible clears the
				// input.
				bool.TryParse(e.NewValue.ToString(), out result);
				if (result)
				{
					TbInput.Text = "";
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		private void LoginBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			LoginService.Instance.Login(FXService.Instance.GetTopWnd());
		}

		private void SendBtn_Click(object sender, RoutedEventArgs e)
		{
			Speak();

			// This report runs on every click, even when Speak sent nothing.
			ZenterixReportHelper.CommonWelritoReport("click/danmu_send", "点击发送弹幕按钮", "直播间", "播放器/发送弹幕");
		}

		private void ForbidTipCloseBtn_Click(object sender, RoutedEventArgs e)
		{
			SendMsgVm.Instance.ShowFullScreenSpeakForbidTips(false, "");
		}
	}
}
