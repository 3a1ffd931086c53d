/*
 * Popup that shows a QR code for a given URL; the image is generated off the UI thread and then
 * placed into QrCtrl on the UI thread.
 */
using BelvaTra.Scheduler;
using ChatViewHelper = DaldeVio.Helpers.Helper;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Zenterix.ChatView.Module.GameHall.QrPopup
{
	/// <summary>
	/// QRScanBtnPopup.xaml 的交互逻辑
	/// </summary>
	public partial class QRScanBtnPopup : Popup
	{
		public QRScanBtnPopup()
		{
			InitializeComponent();
		}

		private string _lastQrCodeUrl = "";
		/// <summary>
		/// Work runs on the TaskService.OneTask scheduler. A URL equal to the last successfully
		/// encoded one is skipped. _lastQrCodeUrl changes only when an image of size 120 was
		/// produced, so a URL that failed is tried again on the next call.
		/// </summary>
		public void InitGameQrCode(string sUrl)
		{
			Task.Factory.StartNew(() =>
			{
				try
				{
					if (sUrl != _lastQrCodeUrl)
					{
						var qrImg = ChatViewHelper.GetBitmapCode(sUrl, 120);
						if (qrImg != null)
						{
							_lastQrCodeUrl = sUrl;
							BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
							{
								try
								{
									QrCtrl.Source = qrImg;
								}
								catch (Exception ex)
								{
									LogHelper.GameHallLogError(ex.Message);
								}
							});
						}
					}
				}
				catch (Exception ex)
				{
					LogHelper.GameHallLogError(ex.Message);
				}
			}, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
		}
	}
}
