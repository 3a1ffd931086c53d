/*
 * Share panel for a live room. SetShareInfo stores a LiveShareInfo of share URLs, fills the three
 * copy text boxes and clears the QR flag. shareBtn_Click opens the popup, asks the view model for
 * share info while its first-request flag is set, and draws the QR code if none has been drawn
 * since. Each share-site button logs its URL and opens it through Process.Start. Each copy button
 * puts its text box's text on the clipboard and shows a tip, which a 1.5 second DispatcherTimer
 * hides. The click handlers read _ShareInfo, so SetShareInfo is expected to have run first.
 */
namespace Zenterix.WatchFrame
{
	using System;
	using System.Text;
	using System.Windows.Controls.Primitives;
	using System.Windows.Threading;
	using System.IO;
	using Zenterix.WatchFrame.ViewModel;
	using System.Windows.Controls;
	using System.Windows;
	using GalaSoft.MvvmLight.Threading;
	using static Zenterix.MessageBus.NetImpl;
	using Gma.QrCodeNet.Encoding;
	using Gma.QrCodeNet.Encoding.Windows.Render;
	using System.Net.NetworkInformation;

	/// <summary>
	/// ShareCtrl.xaml 的交互逻辑
	/// </summary>
	public partial class ShareCtrl : UserControl
	{
		/// <summary>
		/// 直播间分享信息
		/// </summary>
		public class LiveShareInfo
		{
			/// <summary>
			/// Every field defaults to empty, so the Length checks in the click handlers see 0
			/// rather than null on an instance that was never filled.
			/// </summary>
			public string sQQShareUrl = "";
			public string sQZoneShareUrl = "";
			public string sTieBaShareUrl = "";
			public string sWeiBoShareUrl = "";
			public string sQrcodeUrl = "";
			public string sLiveUrl = "";
			public string sLivePlayerUrl = "";
			public string sLivePlayerCodeUrl = "";
			public LiveShareInfo()
			{
			}
		}
		LiveShareInfo _ShareInfo; //分享的参数
		
		DispatcherTimer ShowTipsTimer;			// 显示tips的timer

		/// <summary>
		/// True once the QR image for the current share info has been drawn; SetShareInfo clears it
		/// so the next share click redraws from the new sQrcodeUrl.
		/// </summary>
		bool bHasGenerateQrcode = false;
		WatchViewModel vm;

		public ShareCtrl()
		{
			InitializeComponent();
			this.UseLayoutRounding = true;

			vm = WatchViewModel.Instance();

			ShowTipsTimer = new DispatcherTimer();
			ShowTipsTimer.Interval = TimeSpan.FromMilliseconds(1500);
			ShowTipsTimer.Tick += new EventHandler(ShowTipsTimer_Tick);
		}

		private void ShowTipsTimer_Tick(object sender, EventArgs e)
		{
			// Stopping here makes each Start a single countdown rather than a repeating one.
			ShowTipsTimer.Stop();
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				try
				{
					copySuccessTips.Visibility = Visibility.Collapsed;
				}
				catch { }
			});
		}

		public void SetShareInfo(LiveShareInfo ShareInfo)
		{
			_ShareInfo = ShareInfo;

			// A null argument is replaced by an empty instance, so later handlers read empty
			// strings instead of failing on null.
			if (_ShareInfo == null)
			{
				_ShareInfo = new LiveShareInfo();
			} 
			bHasGenerateQrcode = false;
			// The text box updates are marshalled to the UI thread, so SetShareInfo may be called
			// from another thread.
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				try
				{
					liveAddressTb.Text = _ShareInfo.sLiveUrl;
					livePlayerTb.Text = _ShareInfo.sLivePlayerUrl;
					livePlayerCodeTb.Text = _ShareInfo.sLivePlayerCodeUrl;
				} catch { }
			});
		}

		/// <summary>
		/// 点击分享Btn
		/// </summary>
		private void shareBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
                // The flag is cleared before the request, so repeated clicks ask for share info
                // only once; the request uses the lPid, iRoomId, lYYid and iSourceType of the
                // current LiveInfoNoticeCmd.
                if (null != vm && null != vm.LiveInfoNoticeCmd && vm.isFirstReqShareInfo)
                {
                    vm.isFirstReqShareInfo = false;
                    vm.RequestShareInfo(vm.LiveInfoNoticeCmd.lPid, vm.LiveInfoNoticeCmd.iRoomId, vm.LiveInfoNoticeCmd.lYYid, vm.LiveInfoNoticeCmd.iSourceType);
                }

                SharePopup.IsOpen = true;
				// 点击分享按钮的report1
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share" });

				// The QR image is drawn on the first click after SetShareInfo, not inside it; a
				// failed attempt leaves the flag false, so the next click tries again.
				if (bHasGenerateQrcode == false)
				{
					DoGenerateQrCodeImage();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 贴吧分享按钮
		/// </summary>
		private void TieBaBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// 点击分享到贴吧的report1
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/Forum" });

				// As in the other share buttons, the click is logged with its URL before the empty
				// check, so clicks with an empty URL are logged too.
				Zenterix.MessageBus.CmdLog.TafLog log = new MessageBus.CmdLog.TafLog(string.Format("LiveRoom/Share/TieBa click url={0}", _ShareInfo.sTieBaShareUrl), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);

				// An empty URL opens nothing; every share-site button has the same guard.
				if (_ShareInfo.sTieBaShareUrl.Length > 0)
				{
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sTieBaShareUrl));
				}
			}
			catch
			{

			}
		}
		/// <summary>
		/// Qzone分享按钮
		/// </summary>
		private void QZoneBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// 点击分享到QQ空间的report
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/QQZone" });

				Zenterix.MessageBus.CmdLog.TafLog log = new MessageBus.CmdLog.TafLog(string.Format("LiveRoom/Share/QQZone click url={0}", _ShareInfo.sQZoneShareUrl), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);

				if (_ShareInfo.sQZoneShareUrl.Length > 0)
				{
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sQZoneShareUrl));
				}
			}
			catch
			{

			}
		}
		/// <summary>
		/// QQ分享按钮
		/// </summary>
		private void QQBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// 点击分享到QQ的report
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/QQ" });

				Zenterix.MessageBus.CmdLog.TafLog log = new MessageBus.CmdLog.TafLog(string.Format("LiveRoom/Share/QQ click url={0}", _ShareInfo.sQQShareUrl), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
				if (_ShareInfo.sQQShareUrl.Length > 0)
				{
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sQQShareUrl));
				}
			}
			catch
			{

			}
		}
		/// <summary>
		/// 微博分享按钮
		/// </summary>
		private void WeiBoShareBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// 点击分享到微博的report
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/Weibo" });

				Zenterix.MessageBus.CmdLog.TafLog log = new MessageBus.CmdLog.TafLog(string.Format("LiveRoom/Share/Weibo click url={0}", _ShareInfo.sWeiBoShareUrl), false);
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
				if (_ShareInfo.sWeiBoShareUrl.Length > 0)
				{
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(_ShareInfo.sWeiBoShareUrl));
				}
			}
			catch
			{

			}
		}
		/// <summary>
		///  生成二维码函数
		/// </summary>
		private void DoGenerateQrCodeImage()
		{
			try
			{
				// Level H is the highest QR error correction level: the code stays readable with
				// about 30% of it damaged, at the cost of more modules.
				QrEncoder encoder = new QrEncoder(Gma.QrCodeNet.Encoding.ErrorCorrectionLevel.H);

				QrCode qrCode = new QrCode();
				encoder.TryEncode(_ShareInfo.sQrcodeUrl, out qrCode);
				// Renders at a fixed 120 pixel size with no quiet-zone margin, using black modules
				// on a white background.
				var render = new GraphicsRenderer(new FixedCodeSize(120, QuietZoneModules.Zero), System.Drawing.Brushes.Black, System.Drawing.Brushes.White); //生成图片
			   
				MemoryStream ms = new MemoryStream(); 
				render.WriteToStream(qrCode.Matrix, System.Drawing.Imaging.ImageFormat.Png, ms);
				// Rewinds the stream after writing, so BitmapImage decodes the PNG from its first
				// byte.
				ms.Position = 0;
				var bgImage = new System.Windows.Media.Imaging.BitmapImage();
				bgImage.BeginInit();
				bgImage.StreamSource = ms;
				bgImage.EndInit();

				qrcodeImage.Source = bgImage;

				// Set only after the image is assigned, so any exception above leaves it false.
				bHasGenerateQrcode = true;

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 直播间地址复制按钮
		/// </summary>
		private void liveAddressBtn_Click(object sender, RoutedEventArgs e)
		{
			// 点击直播间地址copy的report
			Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/CopyLiveRoomAddr" });
			DoCopyTextToClipboard(liveAddressTb.Text);
		}

		/// <summary>
		/// 播放器地址复制按钮
		/// </summary>
		private void livePlayerBtn_Click(object sender, RoutedEventArgs e)
		{
			// 点击播放器地址copy的report
			Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/CopyPlayerAddr" });
			DoCopyTextToClipboard(livePlayerTb.Text);
		}

		/// <summary>
		/// 播放器Code地址复制按钮
		/// </summary>
		private void livePlayerCodeBtn_Click(object sender, RoutedEventArgs e)
		{
			// 点击播放器Code地址copy的report
			Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/Share/CopyPlayerCode" });
			DoCopyTextToClipboard(livePlayerCodeTb.Text);
		}
		/// <summary>
		/// 复制到剪贴板
		/// </summary>
		private void DoCopyTextToClipboard(string sText)
		{
			try
			{
				// Stopping and then starting restarts the 1500 ms countdown, so a second copy
				// within that time keeps the tip up for a full 1.5 seconds after the last copy; if
				// SetDataObject throws, the tip is not shown.
				ShowTipsTimer.Stop();
				Clipboard.SetDataObject(sText);
				ShowTipsTimer.Start();
				copySuccessTips.Visibility = Visibility.Visible;
			}
			catch
			{

			}
		}

		private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// Compares string forms, so the flag is true only when NewValue prints as True;
				// the view model's popup visibility flag follows the grid's visibility.
				if (e.NewValue.ToString() == true.ToString())
				{
					vm.bVideoTopControlPopupVisible = true;
				}
				else
				{
					vm.bVideoTopControlPopupVisible = false;
				}
			}
			catch (Exception)
			{ }
		}
	}
}
