/*
 * Shows the noble membership page in a draggable window, using either an IE-based
 * FloatWebBrowerCtrl or a FloatWebViewCtrl. The control type follows _bUseIE, which is copied from
 * bIEPriority at construction. The page link follows bIEPriority as read again on load. If the
 * login service returns an empty token link, the window opens the plain link instead.
 */
using Zenterix.ReCharge;
using Zenterix.ReCharge.ViewModel;
using BelvaTra.Login;
using BelvaTra.WebViewProxy.UI.FloatControls;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.Recharge.Module.Noble
{
	public partial class NobleWnd : Window
	{
		/// <summary>
		/// This constructor skips InitializeComponent, so only the public constructor yields a
		/// usable window.
		/// </summary>
		private NobleWnd()
		{
		}

		public NobleWnd(long lPid, int iGameId)
		{
			InitializeComponent();

			this._bUseIE = RechargeViewModel.Instance.bIEPriority;
			this.Puid = lPid;
			this.GameId = iGameId;
		}

		private long Puid { get; set; }
		private int GameId { get; set; }

		//当前屏幕的缩放比
		private double _pixelPerDip = 1;

		private FloatWebViewCtrl _floatNobleWebview = null;
		private FloatWebBrowerCtrl _floatNobleIE = null;
		private bool _bUseIE = false;

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				_pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

				//页面链接
				string sUrl = "";
				// IE mode uses the reChargeLayer page on the activity.example host for both test
				// and production, differing only in scheme; the other mode switches between the
				// staging test path and the production path.
				if (RechargeViewModel.Instance.bIEPriority)
				{
					if (RechargeViewModel.Instance.IsInTestEnvironment())
					{
						sUrl = string.Format("http://activity.example/gzopen/reChargeLayer.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}", Puid, Puid, Puid, GameId);
					}

					else
					{
						sUrl = string.Format("https://activity.example/gzopen/reChargeLayer.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}", Puid, Puid, Puid, GameId);
					}
				}

				else
				{
					if (RechargeViewModel.Instance.IsInTestEnvironment())
					{
						sUrl = string.Format("http://staging-activity.example/web/guizu-new/test/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}", Puid, Puid, Puid, GameId);
					}

					else
					{
						// Puid fills anchorUid, channelId and subChannelId alike. For example,
						// Puid 42 and GameId 9 in production give
						// guizu-new/index.html?anchorUid=42&channelId=42&subChannelId=42&gameid=9.
						sUrl = string.Format("https://activity.example/web/guizu-new/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}", Puid, Puid, Puid, GameId);
					}
				}

				string sUrlToken = LoginService.Instance.GetWebTokenUri(sUrl);
				if (sUrlToken.Length > 0)
				{
					LogHelper.LogInfo("NOBLE: URL = " + sUrl);
				}

				else
				{
					LogHelper.LogInfo("NOBLE: BASEURL = " + sUrl);
				}

				// The chosen control is created on load, added to gdWeb, and given the token link
				// when there is one, otherwise the plain link.
				if (_bUseIE)
				{
					this._floatNobleIE = new FloatWebBrowerCtrl();
					this.gdWeb.Children.Add(this._floatNobleIE);
					if (sUrlToken.Length > 0)
						this._floatNobleIE.Navigate(sUrlToken);
					else
						this._floatNobleIE.Navigate(sUrl);
				}

				else
				{
					this._floatNobleWebview = new FloatWebViewCtrl();
					this.gdWeb.Children.Add(this._floatNobleWebview);
					if (sUrlToken.Length > 0)
						this._floatNobleWebview.Navigate(sUrlToken);
					else
						this._floatNobleWebview.Navigate(sUrl);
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
