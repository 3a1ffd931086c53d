/*
 * Runs a rotating banner: a three-second dispatcher timer moves the view model's current index
 * forward, wrapping at the end, and arrow buttons or side image areas step it back or forward.
 * Hovering shows the arrows and stops the timer; leaving hides them and restarts it. The view
 * model is taken from DataContext only on load, so every navigation method returns early before
 * that. Arrow and image clicks post a report event for the current game. An image click either
 * opens a web link or starts a live channel in the client.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Zenterix.ViewFrame.LivesPage.Ui;
using Zenterix.ViewFrame.LivesPage.ViewModel;
using Zenterix.ViewFrame.LivesPage.Model;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using GalaSoft.MvvmLight.Messaging;

namespace Zenterix.ViewFrame.LivesPage
{
	/// <summary>
	/// GamePageBanner.xaml 的交互逻辑
	/// </summary>
	public partial class GamePageBanner : UserControl
	{    
		private LivesViewModel vm { get; set; }
		/// <summary>
		/// Created in the constructor but started only through StartBannerTimer, and it ticks on
		/// the UI thread.
		/// </summary>
		private DispatcherTimer autoNextTimer;

		/// <summary>
		/// 鼠标是否滑过指定区域
		/// </summary>
		private bool mouseHover;

		#region /// 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		public GamePageBanner()
		{
			InitializeComponent();
            try
            {
                autoNextTimer = new DispatcherTimer();
                autoNextTimer.Interval = TimeSpan.FromSeconds(3);
                autoNextTimer.Tick += new EventHandler(AutoNextTimer_Tick);
            }
            catch (Exception)
            {
            }
            this.UseLayoutRounding = true;
        }      
        /// <summary>
		/// 自动轮播定时器
		/// </summary>
		private void AutoNextTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				ShowNextItem();
			}
			catch (Exception)
			{
				
			}
		}
		#endregion

		#region /// 事件处理
		/// <summary>
		/// 控件初始化事件
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
            try
            {
                // If DataContext is not a LivesViewModel, vm stays null, the timer is not started
                // and all navigation returns early.
                vm = this.DataContext as LivesViewModel;
                StartBannerTimer();
            }
            catch { }
        }

		/// <summary>
		/// 点击索引图标“按钮”
		/// </summary>
		private void BannerIndexRadio_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var ctl = sender as System.Windows.Controls.Control;
				if (ctl != null)
				{
					// The index comes from the control's Tag text, so a Tag of "2" selects banner
					// 2; a missing or non-numeric Tag ends in the catch with no change.
					int iCurIndex = int.Parse(ctl.Tag.ToString());
					vm.CurIndex = iCurIndex;
				}
			}
			catch { }
		}

		/// <summary>
		/// 显示前一页
		/// </summary>
		private void Left_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DoLeftClick();
		}

		/// <summary>
		/// 显示后一页
		/// </summary>
		private void Right_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DoRightClick();
		}
		private void leftImageGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DoLeftClick();
		}
		private void rightImageGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			DoRightClick();
		}
		#endregion
		#region /// 轮播图

		/// <summary>
		/// 显示前一张广告
		/// </summary>
		private void ShowPreItem()
		{
			try
			{
				// Steps back with wrap-around: with four banners, index 0 becomes 3 and index 2
				// becomes 1; RefreshBanner then applies the new index.
				if (vm == null)
					return;
				//当前广告是第一张
				if (vm.CurIndex <= 0)
				{
					//切换到最后一张
					vm.CurIndex = vm.vBanners.Count - 1;
				}
				else
				{
				    vm.CurIndex--;
				}
                vm.RefreshBanner();
            }
			catch { }
		}

		/// <summary>
		/// 显示后一张广告
		/// </summary>
		private void ShowNextItem()
		{
			try
			{
				// Steps forward with wrap-around: with four banners, index 3 becomes 0 and index 1
				// becomes 2.
				if (vm == null)
					return;
				//当前广告是最后一张
				if (vm.CurIndex >= vm.vBanners.Count - 1)
				{
					//切换到第一张广告
					vm.CurIndex = 0;
				}
				else
				{
                    vm.CurIndex++;
				}
                vm.RefreshBanner();
            }
			catch { }
		}

		/// <summary>
		/// 启动无操作自动轮播
		/// </summary>
		public void StartBannerTimer()
		{
			try
			{
				// Starting is skipped while the pointer is over the control, so a call from Loaded
				// cannot end a hover pause.
				if (vm == null)
					return;
				//启动轮播定时器
				if (!mouseHover)
					autoNextTimer.Start();
			}
			catch { }
		}

		/// <summary>
		/// 停止无操作自动轮播
		/// </summary>
		public void StopBannerTimer()
		{
			autoNextTimer.Stop();
		}

		#endregion

		private void DoLeftClick()
		{
			try
			{
				if (vm == null)
					return;
				// A report is posted only for games that have an entry in vReportClassString: an
				// entry "X" gives the key "Audience/X/Banner/Previous". Navigation happens either
				// way.
				if (vm.vReportClassString.ContainsKey(vm.iGameId))
				{
					string sEventKey = string.Format("Audience/{0}/Banner/Previous", vm.vReportClassString[vm.iGameId]);
					CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey=sEventKey });
				}
				ShowPreItem();
			}
			catch 
			{ }
		}
		private void DoRightClick()
		{
			try
			{
				if (vm == null)
					return;
				if (vm.vReportClassString.ContainsKey(vm.iGameId))
				{
					string sEventKey = string.Format("Audience/{0}/Banner/Next", vm.vReportClassString[vm.iGameId]);
					CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = sEventKey });
				}
				ShowNextItem();
			}
			catch { }
		}

		private void UserControl_MouseEnter(object sender, MouseEventArgs e)
		{
			try
			{
				leftBtn.Visibility = System.Windows.Visibility.Visible;
				rightBtn.Visibility = System.Windows.Visibility.Visible;
				// Set before stopping, so that any StartBannerTimer call made during the hover is
				// refused.
				mouseHover = true;
				StopBannerTimer();
			}
			catch
			{ }
		}

		private void UserControl_MouseLeave(object sender, MouseEventArgs e)
		{
			try
			{
				leftBtn.Visibility = System.Windows.Visibility.Collapsed;
				rightBtn.Visibility = System.Windows.Visibility.Collapsed;
				// Cleared before StartBannerTimer so that the restart is allowed.
				mouseHover = false;
				StartBannerTimer();
			}
			catch
			{ }
		}

		private void BannerImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				//比赛信息
				var element = sender as FrameworkElement;
				if (element != null)
				{
					var banner = element.Tag as ZENTERIX.BannerItem;
                    // True sends the link to the shell to open; false parses it as a live-channel
                    // link.
                    bool bUrl = true;
					if (vm.vReportClassString.ContainsKey(vm.iGameId))
					{
						string sEventKey = string.Format("Audience/{0}/Banner/Pic", vm.vReportClassString[vm.iGameId]);
						CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = sEventKey });
					}
                    if (Uri.IsWellFormedUriString(banner.sUrl, UriKind.Absolute))
					{
                        // A well-formed link to the mobile live page with telmeto=live and
                        // &liveuid= starts the channel in the client instead of a browser. Any
                        // other absolute link opens as a web page.
                        if (banner.sUrl.IndexOf("//m.zenterix.com/") >= 0 && banner.sUrl.IndexOf("telmeto=live") >= 0 && banner.sUrl.IndexOf("&liveuid=") >= 0)
                        {
                            bUrl = false;
                        }
					}
				    else {
                        // A link that is not a well-formed absolute URI also goes to the channel
                        // parser. If the expected markers are missing, a Substring or Parse call
                        // throws, and the catch ends the click without action.
                        bUrl = false;
				    }
					if(bUrl)
					{
						Uri target = new Uri(banner.sUrl);
						// Only http and https links are opened; any other scheme is ignored.
						if (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
							System.Diagnostics.Process.Start(new ProcessStartInfo(banner.sUrl));
					}
					else
					{
						// Each id is the text between an "=" and the next marker. For
						// "a=12&subid=34&type=1&telmeto=live&liveuid=56", lid is the text after
						// the first "=" up to "&subid" (12). Subid is the text after the next "="
						// up to "&type" (34). Uid is everything after the last "=" (56).
						int iStart = banner.sUrl.IndexOf("=")+1;
						int iEnd = banner.sUrl.IndexOf("&subid");
                        string lid = banner.sUrl.Substring(iStart,iEnd - iStart);
                        iStart = banner.sUrl.IndexOf("=", iEnd)+1;
                        iEnd = banner.sUrl.IndexOf("&type");
                        string subid = banner.sUrl.Substring(iStart ,iEnd - iStart );
                        iStart = banner.sUrl.LastIndexOf("=") +1;
                        iEnd = banner.sUrl.Length;
                        string uid = banner.sUrl.Substring(iStart ,iEnd - iStart );
						GameInfoInClassItem info = new GameInfoInClassItem();
						info.lChannelId = long.Parse(lid);
						info.lSubchannel = long.Parse(subid);
						info.lUid = long.Parse(uid);
                        
						// The parsed ids go to the view model, which starts the channel in the
						// client.
						if (vm != null)
							vm.PlayLiveVideo(info);
					}
				}
			}
			catch (Exception ex)
			{
			}
		}

	}
}
