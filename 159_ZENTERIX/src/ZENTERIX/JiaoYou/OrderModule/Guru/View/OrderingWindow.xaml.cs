/*
 * Shows a single reusable popup with the requirements of an order invitation and lets the user
 * stop the order. ShowOrderingWindow switches to the UI thread, where _setInvitationInfo stores
 * the invitation and fills the text blocks, and then shows the window centred on the main window.
 * Closing only hides the window, so the same instance is shown again. A stop notice from the
 * dispatcher can show its message and then hides the window. The stop button reads the stored
 * invitation to post an event and then calls the view model's StopOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BelvaTra.Dispatcher;
using BelvaTra.LocalStorage;
using BelvaTra.MsgBox;
using BelvaTra.UILibrary.Helper;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using MsgBox = BelvaTra.MsgBox.Impl;
using Newtonsoft.Json;


namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    using AccompanyOrderStopNotice = Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderStopNotice;
	/// <summary>
	/// OrderingWindow.xaml 的交互逻辑
	/// </summary>
	public partial class OrderingWindow : Window
	{
		private static OrderingWindow _instance;
		private ZENTERIX.OrderInvitationInfo _tInvitation;

		public static OrderingWindow Instance()
		{
			// The first call creates the window, so the constructor's registration runs once.
			// Later calls return the same window.
			return _instance ?? (_instance = new OrderingWindow());
		}

		private OrderingWindow()
		{
			// The DataContext is assigned before InitializeComponent, so XAML bindings resolve
			// against the shared view model from the start.
			this.DataContext = AccompanyOrderVM.Instance;
			InitializeComponent();
			ThDispatcher.Current.Register(
				typeof (AccompanyOrderStopNotice).ToString(),
				obj =>
				{
					try
					{
						var notice = obj as AccompanyOrderStopNotice;
						if (notice == null)
							return;

						// The notice is handled off the UI thread, so reading the popup's visibility,
						// the message box and hiding are marshalled to the dispatcher.
						DispatcherHelper.InvokeOnUIAsync(() =>
						{
							// The message box appears only for a non-empty message while the popup
							// is visible. The window is hidden in every case.
							if (notice.sMessage != "" && this.Visibility == Visibility.Visible)
							{
								MsgBox.Show(new BelvaTra.MsgBox.Option.MessageBoxOption()
								{
									MsgText = notice.sMessage,
									CancelVisible = false,
									OkContent = "确定"
								});
							}
							this.Hide();
						});
					}
					catch (Exception e)
					{

					}
				});
		}

		private void _setInvitationInfo(ZENTERIX.OrderInvitationInfo tInvitation)
		{
			//存储用户邀单信息
			_tInvitation = tInvitation;

			// Integer division by 100 truncates. For example, 1999 becomes 19, and a minimum of 50
			// with a maximum of 0 gives 0 and 0, which shows the no-limit text.
			int iMinPrice = tInvitation.tRequirement.iMinPrice / 100;
			int iMaxPrice = tInvitation.tRequirement.iMaxPrice / 100;

			DispatcherHelper.InvokeOnUIAsync(() =>
			{
				SkillNameTB.Text = tInvitation.tRequirement.sSkillName;
				RemarkTB.Text = tInvitation.tRequirement.sRemark;

				//显示指导价格区间
				if (iMinPrice == 0 && iMaxPrice == 0)
				{
					PriceTB.Text = "无限制";
				}
				else if (iMaxPrice == 0)
				{
					// Only the maximum is zero here. For example, a minimum of 500 displays
					// "5币以上".
					PriceTB.Text = iMinPrice + "币以上";
				}
				else
				{
					// For example, 500 and 2000 display "5-20币".
					PriceTB.Text = iMinPrice + "-" + iMaxPrice + "币";
				}

				// A gender value outside 0–2 sets no text, so the previous invitation's label
				// stays.
				if (tInvitation.tRequirement.iGender == 0)
				{
					GenderTB.Text = "女";
				}
				if (tInvitation.tRequirement.iGender == 1)
				{
					GenderTB.Text = "男";
				}
				if (tInvitation.tRequirement.iGender == 2)
				{
					GenderTB.Text = "不限";
				}

				var levelStr = "";
				// An empty level list joins to "" and is shown as "无".
				levelStr = String.Join("、", tInvitation.tRequirement.vSkillLevel.ToArray());
				if (levelStr == "")
				{
					levelStr = "无";
				}
				SkillLevelTB.Text = levelStr;
			});
		}

		//直接在UI线程上显示订单弹层
		public void ShowOrderingWindow(ZENTERIX.OrderInvitationInfo tInvitation)
		{
			DispatcherHelper.InvokeOnUIAsync(() =>
			{
				_setInvitationInfo(tInvitation);
				this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				// Owner is set on every show so that CenterOwner centres on the main window.
				this.Owner = System.Windows.Application.Current.MainWindow;
                this.Show();
			});
		}

		//标题栏鼠标单击处理器
		private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					// DragMove is called only while the button is pressed, because WPF throws if
					// the mouse is released.
					DragMove();
				}
			}
			catch (Exception)
			{
			}
		}

		//关闭按钮处理器
		private void CloseButton_OnClick(object sender, RoutedEventArgs e)
		{
			this.Hide();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// The close is cancelled so the shared instance stays usable, since a closed window
			// cannot be shown again.
			e.Cancel = true;
			this.Hide();
		}

		//等待确认按钮
		private void StopOrderButton_OnClick(object sender, RoutedEventArgs e)
		{
			// The order is stopped before hiding, while the stored invitation is still in place.
			stopOrder();
			this.Hide();
		}

		private void stopOrder()
		{
			try
			{
				// The mode is "PCproducer" only when iLiving is 1 and the room pid equals the
				// current user's uid.
				var mode = CenterInfo.Instance.iLiving == 1 &&
				            CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId().lUid
					? "PCproducer"
					: "PCcustomer";
				var info = new List<InfoProp>();
				info.Add(new InfoProp() {sKey = "Room_uid", sValue = CenterInfo.Instance.lRoomPid.ToString()});
				info.Add(new InfoProp() {sKey = "Skill", sValue = _tInvitation.tRequirement.sSkillName});
				info.Add(new InfoProp()
				{
					sKey = "SkillLevel",
					sValue = string.Join("|", _tInvitation.tRequirement.vSkillLevel.ToArray())
				});
				info.Add(new InfoProp()
				{
					sKey = "Gender",
					sValue = _tInvitation.tRequirement.iGender.ToString()
				});
				// The raw, unscaled prices are sent, for example "500-2000".
				info.Add(new InfoProp()
				{
					sKey = "Price",
					sValue = _tInvitation.tRequirement.iMinPrice + "-" + _tInvitation.tRequirement.iMaxPrice
				});
				info.Add(new InfoProp()
				{
					sKey = "Remark",
					sValue = _tInvitation.tRequirement.sRemark
				});
				// For example, this gives the path "Event/PCcustomer/Peiwan/StopPushOrderForm".
				AccompanyOrderVM.Instance.PostInfo("Event/" + mode + "/Peiwan/StopPushOrderForm", info);
			}
			catch (Exception e)
			{
				
			}

			// StopOrder is reached even when building or posting the event throws, for example
			// when no invitation has been stored yet.
			AccompanyOrderVM.Instance.StopOrder();
		}
	}
}
