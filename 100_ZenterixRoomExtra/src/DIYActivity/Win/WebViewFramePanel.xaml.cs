/*
 * A user control whose close button raises CloseEvent for the owning window to handle;
 * SetDataContext gives it the activity data.
 */
namespace Zenterix.RoomExtra.DIYActivity.Win
{
	using System;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// WebViewFramePanel.xaml 的交互逻辑
	/// </summary>
	public partial class WebViewFramePanel : UserControl
	{
		public WebViewFramePanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 设置框架材质
		/// </summary>
		public void SetDataContext(ViewModel.ActivityDIYData diyData)
		{
			DataContext = diyData;
		}
		public event EventHandler CloseEvent;
		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The event is raised with null EventArgs, so handlers must not read e; with no
				// subscriber nothing happens.
				CloseEvent?.Invoke(this, null);
			}
			catch(Exception){}
			finally{}
		}
	}

}
