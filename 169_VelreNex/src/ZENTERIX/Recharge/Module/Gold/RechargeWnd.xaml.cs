/*
 * Shows the web recharge page in a draggable window. The constructor places a WebViewAdapter
 * inside gdWeb, using the IE engine or not according to the view model's bIEPriority flag.
 * Window_Loaded then builds the page link and navigates to it, and Unloaded sends the IE view to
 * about:blank. The link's type comes from RechargeWndType and its host from IsInTestEnvironment.
 * Every handler swallows its exceptions, so failures here are silent.
 */
using Zenterix.Recharge.Module.Noble;
using Zenterix.Recharge.Module.Ui;
using Zenterix.ReCharge;
using Zenterix.ReCharge.ViewModel;
using BelvaTra.Login;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Recharge.Module.Gold
{
	public partial class RechargeWnd : Window
	{
		private WebViewAdapter adapterWebView = null;

		private long Puid { get; set; }
		private int GameId { get; set; }

		/// <summary>
		/// Kept from construction so that Unloaded knows whether the adapter was built in IE mode.
		/// </summary>
		private bool bUseIE;
		/// <summary>
		/// GetRechargeUrl reads this on Loaded, not in the constructor, so the caller must set it
		/// between construction and showing; the view model does so before ShowDialog.
		/// </summary>
		public int RechargeWndType { get; set; } = 1;

		public RechargeWnd(long lPid, int iGameId)
		{
			InitializeComponent();

			this.Unloaded += RechargeWnd_Unloaded;

			this.Puid = lPid;
			this.GameId = iGameId;

			try
			{
				bUseIE = RechargeViewModel.Instance.bIEPriority;
				adapterWebView = new WebViewAdapter(bUseIE);
				LogHelper.LogInfo(string.Format("use ie:{0}", bUseIE));
				adapterWebView.AddGridParrent(gdWeb);
			}
			catch
			{

			}
		}

		private void RechargeWnd_Unloaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Only the IE view is blanked on unload; the other engine is left as it is.
				if(bUseIE)
				{
					// 关闭充值窗口时释放 navigate监听
					adapterWebView?.NavigateUrl("about:blank");
				}

			}
			catch
			{
			}
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);
				// DragMove throws InvalidOperationException unless the left button is down, so the
				// drag starts only on a press.
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					this.DragMove();
				}
			}
			catch (Exception)
			{
			}
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.Close();
			}
			catch
			{
			}

		}

		private string GetRechargeUrl()
		{
			try
			{
				string sUrl = "";
				string sType = "";

				switch (RechargeWndType)
				{
					case 1:
						sType = "jd";
						break;
					case 2:
						sType = "yd";
						break;
					case 3:
						sType = "hyb";
						break;
					case 4:
						sType = "wrap";
						break;
					default:
						break;
				}

				if (RechargeViewModel.Instance.IsInTestEnvironment())
				{
					sUrl = string.Format("http://staging-activity.example/pay/?type={0}&isNewPC=1&lp={1}", sType, Puid);
				}

				else
				{
					sUrl = string.Format("https://activity.example/pay/?type={0}&isNewPC=1&lp={1}", sType, Puid);
				}     

				// Both log lines record the untokenized link, never the token form.
				string sUrlToken = LoginService.Instance.GetWebTokenUri(sUrl);
				if (sUrlToken.Length > 0)
				{
					LogHelper.LogInfo("RECHARGE: URL = " + sUrl);
					return sUrlToken;
				}
				else
				{
					LogHelper.LogInfo("RECHARGE: BASEURL = " + sUrl);
					return sUrl;
				}
			}
			catch
			{
				
			}

			return "";
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				//页面链接
				string sUrlPay = GetRechargeUrl();
				// An empty link means GetRechargeUrl failed, so navigation is skipped.
				if (sUrlPay.Length > 0)
				{
					adapterWebView?.NavigateUrl(sUrlPay);

					if(RechargeViewModel.Instance.IsInTestEnvironment())
						LogHelper.LogInfo("web url :" + sUrlPay);
				}
			}
			catch (Exception ex)
			{

			}
		}
	}
}
