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
        public QQVIPListWnd()
		{
            // The view model singleton is assigned before InitializeComponent, so bindings resolve
            // against it. The view model also keeps a reference to this window.
            this.DataContext = WatchVM.Instance();
		    WatchVM.Instance().QQVipWnd = this;
            InitializeComponent();
        }

        public void ShowWnd()
        {
            // The list is requested after Show, so the window is already visible while the reply
            // is pending.
            Owner = Application.Current.MainWindow;
            Show();
            WatchVM.Instance().reqQQVipList();
        }

		private void CloseButton_OnClick(object sender, RoutedEventArgs e)
		{
			Hide();
		}

		private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// DragMove throws if the button is no longer down, and the catch ignores that.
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
