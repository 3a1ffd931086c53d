/*
 * Binds to the shared WatchVM. The close button hides the window rather than closing it, so the
 * same instance can be shown again. Moving the mouse with the left button held drags the window,
 * and any exception from DragMove is swallowed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
	/// <summary>
	/// ReceptionResultWnd.xaml 的交互逻辑
	/// </summary>
	public partial class ReceptionResultWnd : Window
	{
		public ReceptionResultWnd()
		{ 
			this.DataContext = WatchVM.Instance(); 
			InitializeComponent();
		}

		private void CloseBtnClick(object sender, RoutedEventArgs e)
		{
			this.Hide();
		}
		private void MouseMoveWindow(object sender, MouseEventArgs e)
		{
			try
			{
				base.OnMouseMove(e);
				if (e.LeftButton == MouseButtonState.Pressed)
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
