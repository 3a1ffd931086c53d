/*
 * Code-behind for a window whose DataContext is a shared view-model instance; handlers turn mouse
 * and button input into view-model state (list index, gift page index, ticket purchase). The
 * ticket count lives in a textbox kept between 1 and 9999. The two gift panels slide 228 units
 * sideways in 0.3 seconds to switch pages. Exceptions are swallowed, so any failure leaves the
 * window unchanged.
 */
using Zenterix.WatchFrame.BoatLottoView.ViewModel;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;


namespace Zenterix.WatchFrame.BoatLottoView.Win
{
	public partial class BoatMainWindow : Window
	{
		/// <summary>
		/// Stays null if the constructor throws, which is why most handlers check it before use.
		/// </summary>
		private BoatLottoViewModel vm;

		public BoatMainWindow()
		{
			try
			{
				InitializeComponent();
				// The same object serves bindings and handlers.
				DataContext = vm = BoatLottoViewModel.Instance();
			}
			catch (Exception)
			{
			}
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// DragMove throws unless the left button is still down, hence this check.
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					DragMove();
				}
			}
			catch
			{

			}
		}

		private void SwitchList1_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (vm != null)
			{
				vm.iListIndex = 0;
			}
		}

		private void SwitchList2_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (vm != null)
			{
				vm.iListIndex = 1;
			}
		}

		private void tbRewName_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			try
			{
				Regex regex = new Regex("[^0-9.-]+"); //正则表达式，匹配任何非数字的字符。负数的时候不会弹
				// Setting Handled rejects the keystroke; dots and minus signs still pass, so text
				// like "1.5" can appear, and the later int.Parse throws and leaves the count
				// unchanged.
				e.Handled = regex.IsMatch(e.Text);
			}
			catch
			{
			}
		}

		private void AddUserTickClick(object sender, RoutedEventArgs e)
		{
			try
			{
				int iTickNum = int.Parse(tbTickNum.Text);
				iTickNum++;
				// For example, 9999 + 1 stays at 9999, which is the same upper bound
				// BuyTicketClick accepts.
				if (iTickNum > 9999)
				{
					iTickNum = 9999;
				}

				tbTickNum.Text = iTickNum.ToString();
			}
			catch (Exception)
			{
			}
		}

		private void SubUserTickClick(object sender, RoutedEventArgs e)
		{
			try
			{
				int iTickNum = int.Parse(tbTickNum.Text);
				iTickNum--;
				// For example, 1 - 1 = 0 becomes 1, so the count never goes below one.
				if (iTickNum <= 0)
				{
					iTickNum = 1;
				}

				tbTickNum.Text = iTickNum.ToString();
			}
			catch (Exception)
			{
			}
		}

		private void BuyTicketClick(object sender, RoutedEventArgs e)
		{
			try
			{
				int iTickNum = int.Parse(tbTickNum.Text);
				// Counts outside 1 to 9999 are ignored without any message.
				if (iTickNum > 0 && iTickNum <= 9999)
				{
					if (vm != null)
					{
						vm.BuyTicket(iTickNum);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void Left_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (vm == null)
				{
					return;
				}

				if (vm.iGiftGridIndex == 1)
				{
					vm.iGiftGridIndex = 0;

					// Panel 1 moves from -228 to 0 while panel 2 moves from 0 to 228, bringing the
					// first page back; this mirrors Right_Click.
					Thickness fromMargin1 = new Thickness(-228, 0, 0, 0);
					Thickness toMargin1 = new Thickness(0, 0, 0, 0);

					ThicknessAnimation ColorChange1 = new ThicknessAnimation(fromMargin1, toMargin1, TimeSpan.FromSeconds(0.3));
					giftPanel1.BeginAnimation(StackPanel.MarginProperty, ColorChange1);

					Thickness fromMargin2 = new Thickness(0, 0, 0, 0);
					Thickness toMargin2 = new Thickness(228, 0, 0, 0);

					ThicknessAnimation ColorChange2 = new ThicknessAnimation(fromMargin2, toMargin2, TimeSpan.FromSeconds(0.3));
					giftPanel2.BeginAnimation(StackPanel.MarginProperty, ColorChange2);
				}
			}
			catch (Exception)
			{
			}
		}


		private void Right_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Only page 0 switches to page 1; a click while already on page 1 does nothing.
				if (vm.iGiftGridIndex == 0)
				{
					vm.iGiftGridIndex = 1;

					Thickness fromMargin1 = new Thickness(0, 0, 0, 0);
					Thickness toMargin1 = new Thickness(-228, 0, 0, 0);

					ThicknessAnimation ColorChange1 = new ThicknessAnimation(fromMargin1, toMargin1, TimeSpan.FromSeconds(0.3));
					giftPanel1.BeginAnimation(StackPanel.MarginProperty, ColorChange1);

					Thickness fromMargin2 = new Thickness(228, 0, 0, 0);
					Thickness toMargin2 = new Thickness(0, 0, 0, 0);

					ThicknessAnimation ColorChange2 = new ThicknessAnimation(fromMargin2, toMargin2, TimeSpan.FromSeconds(0.3));
					giftPanel2.BeginAnimation(StackPanel.MarginProperty, ColorChange2);
				}
			}
			catch (Exception)
			{
			}
		}

		private void MorInfoTextBlock_MouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// A user id of 0 is treated as not logged in, so nothing opens.
				if (MessageBus.NetImpl.Impl.loginProxy.LoginArgs.lUid == 0)
				{
					return;
				}

				string strChargeURL = string.Format("http://i.portal.example/index.php?m=MyAccount&do=beanDetail&t=999901");
				string url = global::MsgBus.CenterInfo.Instance().GetWebtokenUri(strChargeURL);
				// An empty result from GetWebtokenUri means no link is started.
				if (url.Length > 0)
				{
					ProcessStartInfo Info = new ProcessStartInfo(url);
					Process.Start(Info);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
