/*
 * Shows activity data in a window that holds a web view (floatWeb), a floating panel (floatPanel)
 * and a WebViewFramePanel whose close button shuts the window. The web view and the panel can
 * finish initialising in either order. Each handler sets its own flag, and whichever finishes
 * second links the panel to the web view's float window.
 */
namespace Zenterix.RoomExtra.DIYActivity.Win
{
	using System;
	using System.Windows;

	using BelvaTra.Dispatcher;
    using BelvaTra.Log;
    using Zenterix.RoomExtra.DIYActivity.RenraVel;

	using ViewModel;
	/// <summary>
	/// DiyActivityFloatWebWindow.xaml 的交互逻辑
	/// </summary>
	public partial class DiyActivityFloatWebWindow :Window
	{
		private WebViewFramePanel _frame = new WebViewFramePanel();
		public DiyActivityFloatWebWindow()
		{
			InitializeComponent();
			floatPanel.InitialFinish += FloatPanelInitFinish;
			_frame.CloseEvent += OnCloseEvent;
			floatWeb.InitialFinish += WebInitFinish;

			floatWeb.SetApiObject(new RenraVelAPIFuction());

		}


		/// <summary>
		/// The window is closed first and the panel is removed after it; any failure is swallowed.
		/// </summary>
		private void OnCloseEvent(object sender, EventArgs e)
		{
			try
			{
				Close();
				floatPanel?.RemovePanel();
			}
			catch(Exception){}
			finally{}
		}

		private void WebInitFinish(object sender, EventArgs e)
		{
			try
			{
				_bWebInitFinish = true;
				if (_bWebInitFinish && _bFloatPanelInitFinish)
				{
					floatPanel.SetOwner(floatWeb.GetFloatWindow());
				}
			}
			catch(Exception){}
			finally{}
		}

		private void FloatPanelInitFinish(object sender, EventArgs e)
		{
			try
			{
				_bFloatPanelInitFinish = true;
				if (_bWebInitFinish && _bFloatPanelInitFinish)
				{
					floatPanel.SetOwner(floatWeb.GetFloatWindow());
				}
				// The frame is handed to the panel on every panel-init event, whatever the web
				// view's state.
				floatPanel.SetPanel(_frame);
			}
			catch(Exception){}
			
			finally{}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// The window and the frame both take their size from tH5ResourceData before navigation,
		/// and Show comes last. A null diyData or missing resource data ends silently in the catch.
		/// </summary>
		public void ShowUrl(ActivityDIYData diyData)
		{
			try
			{
				DataContext = diyData;
				_frame.SetDataContext(diyData);
				int rWidth = diyData.tH5ResourceData.WinWidth;
				int rHeight = diyData.tH5ResourceData.WinHeight;
				string url = diyData.sJumpBrowserUrl;

				Width = rWidth;
				Height = rHeight;

				_frame.Width = rWidth;
				_frame.Height = rHeight;

				floatWeb.Navigate(url);

				Show();
			}
			catch
			{

			}
		}

		private bool _bFloatPanelInitFinish;
		private bool _bWebInitFinish;
		public void CloseWebViewerWin()
		{
			DispatcherHelper.InvokeOnUI(() => {
				try
				{
					Close();
				} 
				catch(Exception){}
				finally{}
				return;
			});
		}
	}
}
