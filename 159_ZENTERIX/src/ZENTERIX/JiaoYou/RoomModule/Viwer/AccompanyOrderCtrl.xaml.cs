/*
 * Handles a text block and an icon button that open the accompany-order flow. Both click handlers
 * call _toOrderWnd. If the user is not logged in, it posts a login-window request. Otherwise it
 * posts either a message to show the info window, when the current host has the privilege, or the
 * PlacingOrder object stored in Tag. Hovering the grid switches the text between the hover and
 * normal brushes.
 */
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus.CmdLogin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
	/// <summary>
	/// AccompanyOrderCtrl.xaml 的交互逻辑
	/// </summary>
	public partial class AccompanyOrderCtrl : UserControl
	{
  //#FF9900

        SolidColorBrush NormalColorBrush = new SolidColorBrush(Color.FromRgb(119, 119, 119));  //#777777

		 
		void Grid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			this.Tb.Foreground = HoverColorBrush; 
		}

		void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			this.Tb.Foreground = NormalColorBrush;  
		}

		private void Tb_MouseEnter(object sender, MouseEventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void IconButton_Click(object sender, RoutedEventArgs e)
		{
			_toOrderWnd();
		}
		private void Tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			_toOrderWnd();
		}
		/// <summary>
		/// 判断有没有这个权限去打开陪伴预约Wnd
		/// </summary>
		private void _toOrderWnd()
		{
			if (!global::MsgBus.CenterInfo.Instance().bLogined)
			{//点击时校验未登录
				MessageBus.CommImpl.Impl.PostMessage(new ReqLoginWnd());
				return;
			}

			if (WatchVM.Instance().bPresentHasAccompanyPrivilege)
			{//当前主播有权限
				Impl.PostMessage(new toShowGuruInfoWindow());
			}
			else
			{//订单生成
				// If Tag is null or holds any other type, the click posts nothing.
				if (this.Tag is PlacingOrder)
				{
					Impl.PostMessage(this.Tag as PlacingOrder);
				}
			}
		}
	}
}
