/*
 * Lets the user drag the window by its title. Any exception from DragMove, such as when the button
 * is no longer pressed, is swallowed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
	/// <summary>
	/// QQVipListWnd.xaml 的交互逻辑
	/// </summary>
	public partial class QQVIPListWnd : Window
	{




		private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					this.DragMove();
				}
			}
			catch (Exception)
			{
			}
		}
    }
}
