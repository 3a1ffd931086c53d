/*
 * Drives the end card shown when an offline advertisement video finishes, bound to the shared
 * offline ad info taken from AdvertiseVm.Instance. When that info raises its video-finish event,
 * the control sends an exposure report and then plays a pulse animation through
 * Helper.InvokeOnUIAsync. The close area and the link areas call into the same ad info to finish,
 * land or track. Each also sends a click report whose "mode" follows WatchVM's full-screen flag.
 * Every handler catches its exceptions and logs them under the ad's show type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.WatchPageEx.Advertise.Model;
using Zenterix.WatchPageEx.ViewModel;

namespace Zenterix.WatchPageEx.Advertise.View.Offline
{
	/// <summary>
	/// FinishPage.xaml 的交互逻辑
	/// </summary>
	public partial class FinishPage: UserControl
	{
		/// <summary>
		/// The same shared object that is set as DataContext, so bindings and handlers see the same
		/// state.
		/// </summary>
		private OfflineAdvInfo _vm = null;
		/// <summary>
		/// Lets the transforms be replaced only on the first Loaded, because Loaded can fire again
		/// when the control re-enters the visual tree.
		/// </summary>
		private bool _bInit = false;

		public FinishPage()
		{
			InitializeComponent();
			this.DataContext = _vm = AdvertiseVm.Instance.advOfflineInfo;
			// The end-card animation is triggered from the model's finish event rather than from
			// Loaded.
			_vm.VideoFinishEvent += FinishPageAnimationEvent;
			this.Loaded += FinishPage_Loaded;
		}

		private void FinishPage_Loaded(object sender,RoutedEventArgs e)
		{
			try
			{
				if (_bInit == false)
				{
					// PlayAnimation targets RenderTransform.ScaleX and ScaleY, so each border
					// needs a ScaleTransform, which starts at scale 1. Without it, beginning the
					// storyboard throws, and the error is only logged.
					BaseBorder.RenderTransform = new ScaleTransform();
					QRBaseBorder.RenderTransform = new ScaleTransform();
					_bInit = true;
				}

			}
			catch (Exception ex)
			{
				LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ??"");
			}

		}

		private void FinishPageAnimationEvent()
		{
			try
			{
				// Exposure report, carrying the ad id, window or fullscreen mode and the current
				// status.
				List<Tuple<string, string>> infos = new List<Tuple<string, string>>();
				infos.Add(new Tuple<string, string>("ad_id", _vm.sId));
				if (WatchVM.Instance.bFullScreen)
				{
					infos.Add(new Tuple<string, string>("mode", "fullscreen"));
				}
				else
				{
					infos.Add(new Tuple<string, string>("mode", "window"));
				}
				infos.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
				WelriTo.ReportEventWithPropParam("show/banner_ad", "曝光视频banner广告", infos);

				// The animation touches UI elements, so it is queued onto the UI thread.
				Helper.InvokeOnUIAsync(() =>
					{
						PlayAnimation();
					}
				);
			}
			catch (Exception ex)
			{
				LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
			}

		}

		private void Close_MouseLeftButtonDown(object sender,MouseButtonEventArgs e)
		{
			try
			{
				LogHelper.AdvLogInfo(_vm.eAdvShowType, $"FinishPage Close");
				// The ad is finished and the living state shown before the close track is sent.
				_vm.OfflineAdvVideoFinish(true);
				_vm.ShowLivingState();
				_vm.sPlayAmsJson = "";
				_vm.iCurrentProgress = 200;
				_vm.ReportTrack(PriviZa.ETrackType.Close, false, new PriviZa.Report.NewHsReportInfo()
				{
					AdStyle = "endcard",
					AdClickArea = "",
					CloseType = "close"
				},true);

				List<Tuple<string, string>> infos = new List<Tuple<string, string>>();
				infos.Add(new Tuple<string, string>("ad_id", _vm.sId));
				if (WatchVM.Instance.bFullScreen)
				{
					infos.Add(new Tuple<string, string>("mode", "fullscreen"));
				}
				else
				{
					infos.Add(new Tuple<string, string>("mode", "window"));
				}
				infos.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));
				infos.Add(new Tuple<string, string>("area", "close"));
				WelriTo.ReportEventWithPropParam("click/banner_ad", "点击视频banner广告", infos);

			}
			catch (Exception ex)
			{
				LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
			}
		}

		private void Link_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// QR-scan ads have no click-through, and an empty landing URL also stops here
				// before any landing or report.
				if (_vm.iLocalType == PriviZa.MediaAdvLocalType.QR_Scan
					|| string.IsNullOrEmpty(_vm.sLandingUrl))
				{
					return;
				}

				if (string.IsNullOrEmpty(_vm.sLandingUrl))
				{
					return;
				}

				_vm.AdvertiseLanding();

				//详情-detail，其他-body
				string clickArea = "";

				List<Tuple<string, string>> param = new List<Tuple<string, string>>();
				param.Add(new Tuple<string, string>("ad_id", _vm.sId));
				if (WatchVM.Instance.bFullScreen)
				{
					param.Add(new Tuple<string, string>("mode", "fullscreen"));
				}
				else
				{
					param.Add(new Tuple<string, string>("mode", "window"));
				}
				param.Add(new Tuple<string, string>("status", _vm.iStatus.ToString()));

				// This compares the exact type name, so a class derived from Border takes the
				// "body"/"info" branch. A Border tagged "detail" reports the action text as the
				// click area.
				if (sender.GetType().ToString()=="System.Windows.Controls.Border")
				{
					Border border= sender as Border;
					if (border.Tag !=null && border.Tag.ToString() == "detail")
					{
						clickArea = _vm.sActionTxt;
						param.Add(new Tuple<string, string>("area", "detail"));
					}
					else
					{
						clickArea = "body";
						param.Add(new Tuple<string, string>("area", "info"));
					}
				}
				else
				{
					clickArea = "body";
					param.Add(new Tuple<string, string>("area", "info"));
				}
				// e is null when the call comes from Link_Click.
				if (e != null)
				{
					e.Handled = true;
				}
				_vm.sPlayAmsJson = "";
				_vm.ReportTrack(PriviZa.ETrackType.Click, true, new PriviZa.Report.NewHsReportInfo()
				{
					AdStyle = "endcard",
					AdClickArea = clickArea,
					CloseType = "",
				}, true);

				WelriTo.ReportEventWithPropParam("click/banner_ad", "点击视频banner广告", param);
			}
			catch (Exception ex)
			{
				LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
			}
		}

		/// <summary>
		/// Timeline: from 0 to 0.1s the border scales up to 1.05, and from 0.2 to 0.4s it returns
		/// to 1. From 1.4s it pulses 1→1.05→1, each pulse taking 0.8s with AutoReverse, three
		/// times, ending at 3.8s.
		/// </summary>
		private void PlayAnimation()
		{
			try
			{
				BeginStoryboard beginStoryboard = new BeginStoryboard();
				Storyboard storyboard = new Storyboard();

				DoubleAnimation scaleXAnimation = new DoubleAnimation { To = 1.05, Duration = TimeSpan.FromSeconds(0.1) };
				Storyboard.SetTargetProperty(scaleXAnimation, new PropertyPath("RenderTransform.ScaleX"));

				DoubleAnimation scaleYAnimation = new DoubleAnimation { To = 1.05, Duration = TimeSpan.FromSeconds(0.1) };
				Storyboard.SetTargetProperty(scaleYAnimation, new PropertyPath("RenderTransform.ScaleY"));

				DoubleAnimation scaleXAnimation2 = new DoubleAnimation { To = 1, BeginTime = TimeSpan.FromSeconds(0.2), Duration = TimeSpan.FromSeconds(0.2) };
				Storyboard.SetTargetProperty(scaleXAnimation2, new PropertyPath("RenderTransform.ScaleX"));

				DoubleAnimation scaleYAnimation2 = new DoubleAnimation { To = 1, BeginTime = TimeSpan.FromSeconds(0.2), Duration = TimeSpan.FromSeconds(0.2) };
				Storyboard.SetTargetProperty(scaleYAnimation2, new PropertyPath("RenderTransform.ScaleY"));

				DoubleAnimation scaleXAnimation3 = new DoubleAnimation { From=1,To = 1.05, BeginTime = TimeSpan.FromSeconds(1.4), Duration = TimeSpan.FromSeconds(0.4),AutoReverse=true,RepeatBehavior= new RepeatBehavior(3) };
				Storyboard.SetTargetProperty(scaleXAnimation3, new PropertyPath("RenderTransform.ScaleX"));

				DoubleAnimation scaleYAnimation3 = new DoubleAnimation { From=1,To = 1.05, BeginTime = TimeSpan.FromSeconds(1.4), Duration = TimeSpan.FromSeconds(0.4), AutoReverse = true, RepeatBehavior = new RepeatBehavior(3) };
				Storyboard.SetTargetProperty(scaleYAnimation3, new PropertyPath("RenderTransform.ScaleY"));

				storyboard.Children.Add(scaleXAnimation);
				storyboard.Children.Add(scaleYAnimation);

				storyboard.Children.Add(scaleXAnimation2);
				storyboard.Children.Add(scaleYAnimation2);

				storyboard.Children.Add(scaleXAnimation3);
				storyboard.Children.Add(scaleYAnimation3);

				beginStoryboard.Storyboard = storyboard;
				// Normal ads animate BaseBorder and both QR types animate QRBaseBorder. Any other
				// local type plays no animation.
				if (_vm.iLocalType == PriviZa.MediaAdvLocalType.Normal)
				{
					BaseBorder.BeginStoryboard(storyboard);
				}
				else if (_vm.iLocalType == PriviZa.MediaAdvLocalType.QR_Scan
						|| _vm.iLocalType == PriviZa.MediaAdvLocalType.QR_ClickScan)
				{
					QRBaseBorder.BeginStoryboard(storyboard);
				}

			}
			catch (Exception ex)
			{
				LogHelper.AdvLogError(_vm.eAdvShowType, ex.ToString() ?? "");
			}
		}

		/// <summary>
		/// Marks the routed click as handled and reuses the mouse handler, passing null args.
		/// </summary>
		private void Link_Click(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			Link_MouseLeftButtonDown(sender, null);
		}
	}
}
