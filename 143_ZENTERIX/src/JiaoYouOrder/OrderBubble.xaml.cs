/*
 * Drives a popup window for an accompany-order invitation notice. The constructor fills in
 * presenter, remark, skill and avatar from the notice on the UI thread, arms a one-minute
 * auto-close timer and subscribes to login-state changes. Each close path goes through CloseWnd,
 * which unsubscribes and then closes on the UI thread. Showing the popup and each button click
 * report an analytics record with the presenter uid and skill name. The jump button restores a
 * hidden main window, then uses the action type to open a chat with the uid parsed from the
 * notice's action URL or to switch to the room parsed from it.
 */
extern alias order;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdWin;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.JiaoYouOrder.ViewModel;
using MsgBus;
using AccompanyOrderInvitationNotice = order::ZENTERIX.AccompanyOrderInvitationNotice;
using InfoProp = order::Zenterix.OrderModule.ViewModel.InfoProp;

namespace Zenterix.JiaoYouOrder
{
	/// <summary>
	/// OrderBubble.xaml 的交互逻辑
	/// </summary>
	public partial class OrderBubble : Window
	{
		/// <summary>
		/// Any login-state change closes the bubble, whatever the uid or state.
		/// </summary>
		public void LoginHandler(long lUid, bool state)
		{
			try
			{
				CloseWnd();
			}
			catch (Exception)
			{

			}
		}

		AccompanyOrderInvitationNotice _notice;
		/// <summary>
		/// A System.Timers timer raises Elapsed on a pool thread, which is why closing is sent
		/// through the dispatcher.
		/// </summary>
		private Timer showTimer = new Timer();
		private string _sActionType = "";
		public OrderBubble(AccompanyOrderInvitationNotice notice, string sActionType)
		{
			this.InitializeComponent();

			_sActionType = sActionType;

			//1分钟无操作，自动关闭
			showTimer.Interval = 60 * 1000;
			// The timer is only started by ShowWnd, so a bubble that is never shown never closes
			// by itself.
			showTimer.Elapsed += ShowTimer_Elapsed;

			_notice = notice;
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				try
				{
					HallNameTB.Text = notice.tInvitation.sPresenterNick;
					RemarkTB.Text = notice.tInvitation.tRequirement.sRemark;
					GameNameTB.Text = notice.tInvitation.tRequirement.sSkillName;
					// An invalid avatar string makes the Uri constructor throw; the catch keeps
					// the texts already set and leaves the image empty.
					AvatarImage.Source = new BitmapImage(new Uri(notice.tInvitation.sPresenterAvatar));


				}
				catch (Exception)
				{

				}
			});
			registHandle();
		}

		/// <summary>
		/// 注册登录回调
		/// </summary>
		private void registHandle()
		{
			CenterInfo centerInfo = CenterInfo.Instance();
			centerInfo.ActLoginState += LoginHandler;
		}

		private void unRegistHandle()
		{
			CenterInfo centerInfo = CenterInfo.Instance();
			centerInfo.ActLoginState -= LoginHandler;
		}

		public void CloseWnd()
		{
			// Unsubscribing first stops the CenterInfo singleton from holding a reference to this
			// window after it closes.
			unRegistHandle();
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				this.Close();
			});
		}

		public void ShowWnd()
		{
			// Stopping and then restarting gives a fresh 60-second countdown each time ShowWnd is
			// called.
			if (showTimer.Enabled)
			{
				showTimer.Stop();
			}
			List<InfoProp> records = new List<InfoProp>();
			records.Add(new InfoProp
			{
				sKey = "Room_uid",
				sValue = _notice.tInvitation.lPresenterUid.ToString() // 上报房间UID
			});
			records.Add(new InfoProp
			{
				sKey = "Skill",
				sValue = _notice.tInvitation.tRequirement.sSkillName // 上报房间技能
			});
			AccompanyOrderVM.Instance().PostInfo("View/Popup/Peiwan/PushOrder", records);

			showTimer.Start();
			this.Show();
		}

		private void ShowTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// AutoReset is on by default, so the timer is stopped to keep it from firing again.
			showTimer.Stop();
			CloseWnd();
		}

		private void CloseButton_OnClick(object sender, RoutedEventArgs e)
		{
			List<InfoProp> records = new List<InfoProp>();
			records.Add(new InfoProp
			{
				sKey = "Room_uid",
				sValue = _notice.tInvitation.lPresenterUid.ToString() // 上报房间UID
			});
			records.Add(new InfoProp
			{
				sKey = "Skill",
				sValue = _notice.tInvitation.tRequirement.sSkillName // 上报房间技能
			});
			AccompanyOrderVM.Instance().PostInfo("Click/Popup/Peiwan/PushOrder/Close", records);

			CloseWnd();
		}

		private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);
				// DragMove throws unless the left button is down, hence the state check and the
				// catch.
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					//窗体拖动
					this.DragMove();
				}
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Splits the text on '&amp;' and then '=' into a key map. A bare key maps to an empty
		/// string, and a piece with more than one '=' is skipped. Example: "a=1&amp;b&amp;c=2=3"
		/// gives a→"1", b→"", and no entry for c. The first key keeps everything before it,
		/// including the path and the '?'.
		/// </summary>
		private Dictionary<string, string> _spliteUrlParam(string url)
		{
			string[] argPairs = url.Split(new char[] { '&' });
			Dictionary<string, string> dict = new Dictionary<string, string>();
			foreach (var item in argPairs)
			{
				var pair = item.Split(new char[] { '=' });
				if (pair.Length == 2)
				{
					dict[pair[0]] = pair[1];
				}
				else if (pair.Length == 1)
				{
					dict[pair[0]] = "";
				}
			}
			return dict;
		}

		/// <summary>
		/// 打开消息中心页面，并且跳转到和此人的对话页面
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		private bool _toChatCenter(string url)
		{
			string _url = url.ToLower();
			if (!_url.StartsWith("https://www.stream.example/page?telmeto=messagecenter") && !_url.StartsWith("http://www.stream.example/page?telmeto=messagecenter"))
			{
				return false;
			}

			// The URL was lowercased first, so both the key and its value are matched in
			// lowercase.
			Dictionary<string, string> dict = _spliteUrlParam(_url);
			if (!dict.ContainsKey("key_suid"))
			{
				///未找到uid，直接返回
				return false;
			}
			long lSuid = 0;
			// A non-numeric key_suid is logged, and no chat is opened.
			if (!long.TryParse(dict["key_suid"], out lSuid))
			{
				Impl.PostMessage(new TafLog(string.Format("非法URL:{0},不包含UID", url), true));
				return false;
			}
			AccompanyOrderVM.Instance().toMessageCenterToSomeone(lSuid);
			return false;
		}

		/// <summary>
		/// 直接跳转到直播间
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		private bool _toLiveRoom(string url)
		{
			try
			{
				url = url.ToLower();
				// Only URLs with this prefix and a query string are handled; any other URL falls
				// through to the log line below.
				if (url.StartsWith("http://m.stream.example/") || url.StartsWith("https://m.stream.example/"))
				{
					if (url.Contains("?"))
					{
						string[] part0 = url.Split(new char[] { '?' });
						if (part0.Length < 2)
						{
							Impl.PostMessage(new TafLog(string.Format("非法URL:{0}", url), true));
							return false;
						}
						if (!part0[0].Contains('/'))
						{
							Impl.PostMessage(new TafLog(string.Format("非法URL,不包含房间号:{0}", url), true));
							return false;
						}
						if (!part0[1].Contains("liveuid="))
						{
							Impl.PostMessage(new TafLog(string.Format("非法URL:不包含主播UID.{0}", url), true));
							return false;
						}
						///取出房间号
						int pos = part0[0].LastIndexOf('/') + 1;
						// The room number is the text after the last '/' before the '?'. Example:
						// ".../123?liveuid=456&x=1" gives sChnNumber "123" and suid "456", and
						// then SwitchRoom(456, 0, 0) is called.
						string sChnNumber = part0[0].Substring(pos, part0[0].Length - pos);
						string suid = "";
						string[] part1 = part0[1].Split(new char[] { '&' });
						foreach (var item in part1)
						{
							if (item.StartsWith("liveuid="))
							{
								string[] part2 = item.Split(new char[] { '=' });
								if (part2.Length == 2)
								{
									suid = part2[1];
									break;
								}
								else
								{
									Impl.PostMessage(new TafLog(string.Format("非法URL:不包含主播UID.{0}", url), true));
									break;
								}
							}
						}
						if (sChnNumber.Length > 0 && suid.Length > 0)
						{
							// long.Parse throws on a non-numeric uid; the catch below logs it and
							// the method returns false.
							CenterInfo.Instance().SwitchRoom(long.Parse(suid), 0, 0);
						}
						// Returns true once the query has been parsed, even if a missing room
						// number or uid skipped the switch.
						return true;
					}
				}
				Impl.PostMessage(new TafLog(string.Format("非法URL:{0}", url), true));
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				Impl.PostMessage(new TafLog(string.Format("跳转直播间异常：{0}", e.ToString()), true));
			}
			return false;
		}

		private void JumpLiving_OnClick(object sender, RoutedEventArgs e)
		{
			List<InfoProp> records = new List<InfoProp>();
			records.Add(new InfoProp
			{
				sKey = "Room_uid",
				sValue = _notice.tInvitation.lPresenterUid.ToString() // 上报房间UID
			});
			records.Add(new InfoProp
			{
				sKey = "Skill",
				sValue = _notice.tInvitation.tRequirement.sSkillName // 上报房间技能
			});
			AccompanyOrderVM.Instance().PostInfo("Click/Popup/Peiwan/PushOrder/GoRoom", records);
			
			bool IsLiving = false;
			var presRequest = new PresenterLiveStateReq();
			presRequest.act += (PresenterLiveStateRsp rsp) =>
			{
				if (rsp != null)
				{
					IsLiving = rsp.IsLiving;
				}
			};
			Impl.Request(presRequest);

			//窗口恢复最大化
			DispatcherHelper.CheckBeginInvokeOnUI(() =>
			{
				// A hidden main window is brought back by posting a notice with bMaximization set
				// to false.
				if (Application.Current.MainWindow.Visibility == Visibility.Hidden)
				{
					WinMaximizationNotice wmn = new WinMaximizationNotice();
					wmn.bMaximization = false;
					Impl.PostMessage(wmn);
				}
			});

			
			//消息中心消息（点击IM消息）
			if (_sActionType == "messagecenter")
			{
				_toChatCenter(_notice.sAction);
			}
			else if (_sActionType == "live")
			{
				//当前处于开播中
				if (IsLiving)
				{
					MessageBoxReq req = new MessageBoxReq();
					req.MsgText = "您正在直播中，暂不能接单，请结束直播后再去接单！";
					req.CancelVisible = false;
					Impl.PostMessage(req);
				}
				else
				{
					_toLiveRoom(_notice.sAction);
				}
			}
			CloseWnd();
		}
	}
}
