/*
 * Code-behind for a control with a bet button and an open-bet button for each of two teams. A bet
 * click reads the LocalGambleInfo from DataContext and checks the team's ID. It then replaces any
 * visible BetWindow with a new one owned by the host window, places it above the clicked button,
 * and shows it with that team's ID, name and odds. The open-bet buttons pass a side code and a
 * screen point to the GambleItemLayout supplied through Init. Loaded and Unloaded attach and
 * detach a LocationChanged handler that closes the popup whenever the host window moves.
 */
namespace Zenterix.WatchFrame.GambleView
{
	using Zenterix.MessageBus;
	using Zenterix.MessageBus.CmdLog;
	using Zenterix.MessageBus.CmdReport;
	using Zenterix.WatchFrame.GambleView.Model;
	using Zenterix.WatchFrame.GambleView.Ui;
	using Zenterix.WatchFrame.GambleView.ViewModel;
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;

	/// <summary>
	/// BetBtnLayout.xaml 的交互逻辑
	/// </summary>
	public partial class BetBtnLayout : UserControl
	{
		public BetBtnLayout()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Stores the parent layout used by the open-bet handlers. Until this runs, itemLayout is
		/// null and those clicks do nothing.
		/// </summary>
		public void Init(GambleItemLayout layout)
		{
			try
			{
				itemLayout = layout;
			}
			catch (Exception)
			{
			}
		}


		private void BetAButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The click event and the log message are posted before validation, so they are
				// sent even when the bet data turns out to be invalid.
				CommImpl.Impl.PostMessage(new ClickEvent()
				{
					sEventKey = "Audience/LiveRoom/Quiz/Bohnanza"
				});

				TafLog log = new TafLog("BetA Button Clicked", false);
				CommImpl.Impl.PostMessage(log);

				LocalGambleInfo gambleInfo = this.DataContext as LocalGambleInfo;
				// A missing DataContext or a team A ID of 0 or less leaves nothing to bet on. The
				// case is logged as an error and no window opens.
				if (gambleInfo == null || gambleInfo.UnitAId <= 0)
				{
					TafLog tafLog = new TafLog("GambleAInfo Is Invaild", true);
					CommImpl.Impl.PostMessage(tafLog);

					return;
				}

				TextButton button = sender as TextButton;
				if (button == null)
				{
					return;
				}
					

				// A popup still visible from an earlier click is closed and dropped. After this,
				// BetWnd is null or hidden, so the next check always creates a fresh window.
				if (BetWnd != null && BetWnd.IsVisible)
				{
					BetWnd.Close();
					BetWnd = null;
				}

				Window wnd = Window.GetWindow(this);
				if (BetWnd == null || !BetWnd.IsVisible)
				{
					BetWnd = new BetWindow();
					// Window.GetWindow returns null when the control is not in a window, and the
					// popup is then left without an owner.
					BetWnd.Owner = wnd;
				}

				// PointToScreen gives the button's top-left corner in screen pixels, which are
				// divided by the factor from GetDPI. Left is then shifted 90 to the left, and Top
				// is set so the popup's bottom edge meets the button. With X 900, Y 600, factor
				// 1.5 and height 200, Left is 510 and Top is 200.
				Point screenLocation = button.PointToScreen(new Point(0, 0));
				double dpi = GambleViewModel.Instance().GetDPI();

				BetWnd.Left = screenLocation.X/dpi - 90;
				BetWnd.Top = screenLocation.Y/dpi - BetWnd.Height;

				BetWnd.Initialize(gambleInfo.UnitAId, gambleInfo.UnitAName, gambleInfo.UnitAOdd);
				BetWnd.Show();

				TafLog log2 = new TafLog("BetA Button Finished", false);
				CommImpl.Impl.PostMessage(log2);
			}
			catch (Exception ex)
			{
				// Any exception in the handler is posted as an error log with its message instead
				// of propagating.
				TafLog log2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.Impl.PostMessage(log2);
			}
		}

		/// <summary>
		/// Mirrors the team A handler but uses the team B ID, name and odds. The same validation,
		/// popup replacement and placement apply.
		/// </summary>
		private void BetBButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				CommImpl.Impl.PostMessage(new ClickEvent()
				{
					sEventKey = "Audience/LiveRoom/Quiz/Bohnanza"
				});

				TafLog log = new TafLog("BetB Button Clicked", false);
				CommImpl.Impl.PostMessage(log);


				LocalGambleInfo gambleInfo = this.DataContext as LocalGambleInfo;
				if (gambleInfo == null || gambleInfo.UnitBId <= 0)
				{
					TafLog tafLog = new TafLog("GameUnitBInfo Is Invaild", true);
					CommImpl.Impl.PostMessage(tafLog);

					return;
				}
				TextButton button = sender as TextButton;
				if (button == null)
				{
					return;
				}


				if (BetWnd != null && BetWnd.IsVisible)
				{
					BetWnd.Close();
					BetWnd = null;
				}

				Window wnd = Window.GetWindow(this);
				if (BetWnd == null || !BetWnd.IsVisible)
				{
					BetWnd = new BetWindow();
					BetWnd.Owner = wnd;
				}

				Point screenLocation = button.PointToScreen(new Point(0, 0));
				double dpi = GambleViewModel.Instance().GetDPI();

				BetWnd.Left = screenLocation.X/dpi - 90;
				BetWnd.Top = screenLocation.Y/dpi - BetWnd.Height;

				BetWnd.Initialize(gambleInfo.UnitBId, gambleInfo.UnitBName, gambleInfo.UnitBOdd);
				BetWnd.Show();

				TafLog log2 = new TafLog("BetB Button Finished", false);
				CommImpl.Impl.PostMessage(log2);
			}
			catch (Exception ex)
			{
				TafLog log2 = new TafLog(ex.Message.ToString(), true);
				CommImpl.Impl.PostMessage(log2);
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// IsInit stops LocationChanged from being hooked twice, since Loaded can fire
				// again when the control is re-added to the tree.
				if (!IsInit)
				{
					this.IsInit = true;

					Window wnd = Window.GetWindow(this);
					if (wnd != null)
					{
						wnd.LocationChanged += this.MainWnd_LocationChanged;
						// The window is kept so that Unloaded can unhook exactly this instance.
						hookedWnd = wnd;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			try
			{
				if (IsInit)
				{
					// Resetting IsInit lets a later Loaded hook the window again.
					this.IsInit = false;

					// The control has already left its window here, so GetWindow would return null.
					Window wnd = hookedWnd;
					hookedWnd = null;
					if (wnd != null)
					{
						wnd.LocationChanged -= this.MainWnd_LocationChanged;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Any move of the host window closes the popup, since its position was computed from the
		/// button's screen location.
		/// </summary>
		void MainWnd_LocationChanged(object sender, EventArgs e)
		{
			try
			{
				if (BetWnd != null && BetWnd.IsVisible)
				{
					BetWnd.Close();
					BetWnd = null;
				}
			}
			catch (Exception)
			{
			}
		}

		private void OpenAGambleBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (itemLayout != null)
				{
					// The anchor point is the horizontal centre of the button's top edge. Team A
					// passes 1 as the side argument.
					Point screenLocation = AOpenBtn.PointToScreen(new Point(AOpenBtn.ActualWidth / 2, 0));
					itemLayout.ShowOpenGambleWnd(1, screenLocation);
				}

			}
			catch (Exception)
			{
			}
		}

		private void OpenBGambleBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (itemLayout != null)
				{
					// Same as the A handler, but it passes 0 and anchors on the top centre of
					// BOpenBtn.
					Point screenLocation = BOpenBtn.PointToScreen(new Point(BOpenBtn.ActualWidth / 2, 0));
					itemLayout.ShowOpenGambleWnd(0, screenLocation);
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A single popup shared by both bet buttons. It is null when none has been created or when
		/// the last one was closed by this control.
		/// </summary>
		private BetWindow BetWnd;
		private bool IsInit;
		private Window hookedWnd;
		private GambleItemLayout itemLayout;
	}
}
