/*
 * Shows an order in a small window bound to a GuruOrder and closes it after ten seconds, on a
 * close or reply click, or on logout or kickoff. Each close first reports the order id through
 * CloseWndAction.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Threading;
using Zenterix.JiaoYou.RoomOrderModule.Module;
using Zenterix.MessageBus.Login;
using System.Windows.Controls;
using static Zenterix.MessageBus.CmdLogin.LoginNotice;

namespace Zenterix.JiaoYou.RoomOrderModule
{
	public partial class GuruOrderBubble : Window
	{
		private GuruOrder _vm;
		public Action<string> CloseWndAction;
		public Action<GuruOrder> ReplyAction;
		/// <summary>
		/// Closes the bubble only for logout and kickoff notices; any exception here is swallowed.
		/// </summary>
		public void LoginHandler(object sender, LoginEventArgs e)
		{
			try
			{
				switch(e.NoticeType)
				{
				case LoginNoticeType.ennLoginNoticeLogout:
				case LoginNoticeType.ennLoginNoticeKickoff:
					CloseWnd();
					break;
				default:
					break;
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// System.Timers raises Elapsed on a pool thread, which is why CloseWnd hands Close to the
		/// UI dispatcher.
		/// </summary>
		System.Timers.Timer showTimer = new System.Timers.Timer();
		public GuruOrderBubble(GuruOrder guruOrder)
		{
			InitializeComponent();
			showTimer.Interval = 10000;
			showTimer.Elapsed += new System.Timers.ElapsedEventHandler(ShowTimer_Elapsed);
			_vm = guruOrder;
			this.DataContext = _vm;
		}

		public void CloseWnd()
		{
			// The callback runs on the calling thread, before the window is queued for closing.
			CloseWndAction?.Invoke(_vm.sOrderId);
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				this.Close();
			});
		}
		public void ShowWnd()
		{
			// Stopping first makes a repeat call restart the full 10000 ms countdown instead of
			// keeping the old one.
			if (showTimer.Enabled)
			{
				showTimer.Stop();
			}
			showTimer.Start();
			this.Show();
		}

		private void ShowTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			showTimer.Stop();
			CloseWnd();
		}

		private void CloseButton_OnClick(object sender, RoutedEventArgs e)
		{
			this.CloseWnd();
		}

		private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				this.OnMouseLeftButtonDown(e);
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					this.DragMove();
				}
			}
			catch(Exception)
			{
				//ignored
			}
		}

		private void Reply_OnClick(object sender, RoutedEventArgs e)
		{
			// The reply handler gets the bound order before the bubble closes.
			ReplyAction?.Invoke(_vm);
			CloseWnd();
		}
	}
}
