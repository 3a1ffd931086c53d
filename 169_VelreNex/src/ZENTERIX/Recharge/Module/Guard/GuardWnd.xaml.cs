/*
 * Shows the guard purchase page in a draggable window, with a WebViewAdapter placed into gdWeb at
 * construction. The caller must call InitGuildWnd with the user, guard type, channel and game ids
 * before the window loads, because Window_Loaded reads them to build the page link. The page is
 * opened only when the login service returns a tokenized link; if it does not, the base link is
 * logged and the web area is left without a page.
 */
using Zenterix.Recharge.Module.Ui;
using Zenterix.ReCharge;
using Zenterix.ReCharge.ViewModel;
using BelvaTra.Login;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.Recharge.Module.Guard
{
	public partial class GuardWnd : Window
	{
		private WebViewAdapter adapterWebView = null;

		//当前屏幕的缩放比
		private double _pixelPerDip = 1;

		/// <summary>
		/// Stays 1 until InitGuildWnd sets the type chosen by the caller.
		/// </summary>
		private int GuardType { get; set; } = 1;

		public GuardWnd()
		{
			InitializeComponent();

			try
			{
				var bUseIE = RechargeViewModel.Instance.bIEPriority;
				adapterWebView = new WebViewAdapter(bUseIE);
				LogHelper.LogInfo(string.Format("use ie:{0}", bUseIE));

				adapterWebView.AddGridParrent(gdWeb);
			}
			catch
			{
			}
		}

		private long Puid { get; set; }
		private long Tid { get; set; }
		private long GameId { get; set; }

		/// <summary>
		/// Stores the ids for Window_Loaded and reads the screen DPI, so it should be called on the
		/// UI thread before ShowDialog.
		/// </summary>
		public void InitGuildWnd(long puid, int type, long tid, long gameid)
		{
			try
			{
				_pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

				Puid = puid;
				GuardType = type;
				Tid = tid;
				GameId = gameid;
			}
			catch (Exception ex)
			{
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				//页面链接
				string sUrl = "";

				if (RechargeViewModel.Instance.IsInTestEnvironment()) 
				{
					// For example, Puid 5, type 2, Tid 5 and GameId 7 give
					// index.html?uid=5&type=2&channelId=5&gameid=7&source=pc, using the test path
					// when IsInTestEnvironment is true.
					sUrl = string.Format("https://staging-activity.example/web/new-guard-open/test/index.html?uid={0}&type={1}&channelId={2}&gameid={3}&source=pc",
						Puid, GuardType, Tid, GameId);
				}

				else 
				{
					sUrl = string.Format("https://activity.example/web/new-guard-open/index.html?uid={0}&type={1}&channelId={2}&gameid={3}&source=pc",
						Puid, GuardType, Tid, GameId);
				}

				string sUrlToken = LoginService.Instance.GetWebTokenUri(sUrl);
				if (sUrlToken.Length > 0)
				{
					LogHelper.LogInfo("GUARD: URL = " + sUrl);
				}

				else
				{
					LogHelper.LogInfo("GUARD: BASEURL = " + sUrl);
				}

				// Unlike the noble window, there is no fallback to the untokenized link here.
				if (sUrlToken.Length > 0)
				{
					adapterWebView?.NavigateUrl(sUrlToken);
					LogHelper.LogInfo("web url :" + sUrl);
				}	
			}
			catch (Exception ex)
			{

			}
		}


		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);

				if (e.ButtonState == MouseButtonState.Pressed)
				{
					this.DragMove();
				}
			}
			catch (Exception ex)
			{

			}
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{

			}

		}
	}
}
