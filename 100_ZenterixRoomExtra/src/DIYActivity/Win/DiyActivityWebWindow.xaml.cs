/*
 * A draggable window that hosts a browser control (floatWeb) for an activity URL. ShowUrl stores
 * the data and URL, then shows the window. The first Loaded event creates the browser, registers a
 * RenraVelAPIFuction sized from the data and navigates. Later ShowUrl calls on an already
 * initialised window create and navigate directly, and Unloaded destroys the browser.
 */
namespace Zenterix.RoomExtra.DIYActivity.Win
{
	using System;
	using Zenterix.RoomExtra.DIYActivity.RenraVel;
	using BelvaTra.Dispatcher;
	using BelvaTra.Log;
	using BelvaTra.WebViewCtrl;
	using System.Windows;

	/// <summary>
	/// DiyActivityWebWindow.xaml 的交互逻辑
	/// app 浏览器打开
	/// 可拖动
	/// </summary>
	public partial class DiyActivityWebWindow :Window
	{
		public DiyActivityWebWindow()
		{
			InitializeComponent();
		}
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// This runs once, and only after ShowUrl has set a non-empty URL. DataContext must
				// then hold ActivityDIYData, or the cast throws and the message is logged.
				if (!_init && _url.Length > 0)
				{
					_init = true;
					floatWeb.Create();

					RenraVelAPIFuction api = new RenraVelAPIFuction();
					api.setSize(((ViewModel.ActivityDIYData)DataContext).tH5ResourceData.WinWidth, ((ViewModel.ActivityDIYData)DataContext).tH5ResourceData.WinHeight);
					floatWeb.AddApiObject(api);
					floatWeb.Navigate(_url, false);
				}
			}
			catch (Exception err)
			{
				Logging.Impl.Error(err.Message);
			}
			finally
			{

			}
		}
		public void ShowUrl(ViewModel.ActivityDIYData diyData)
		{
			try
			{
				DataContext = diyData;
				int rWidth = diyData.tH5ResourceData.WinWidth;
				int rHeight = diyData.tH5ResourceData.WinHeight;
				_url = diyData.sJumpBrowserUrl;

				Width = rWidth;
				Height = rHeight;

				// Before the first Loaded, _init is false, so creation is left to Window_Loaded,
				// which the Show below triggers.
				if (_init && _url.Length > 0)
				{
					floatWeb.Create();
					floatWeb.Navigate(_url, false);
				}
				Show();
			}
			catch (Exception e)
			{
				Logging.Impl.Error(e.Message);
			}
		}
		/// <summary>
		/// 主动关闭窗口，强制摧毁浏览器；
		/// </summary>
		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			floatWeb.Destroy();
		}
		private void CloseBtn_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		private string _url = "";
		private bool _init = false;
		public void CloseWebViewerWin()
		{
			try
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
			catch(Exception){}
			finally{}
		}
		/// <summary>
		/// 鼠标拖动
		/// </summary>
		private bool _mouseDown =false;
		public bool IsMouseDown()
		{
			return _mouseDown;
		}
		private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);
				if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
				{
					// DragMove runs while the left button is held, so _mouseDown stays true for
					// the whole drag and IsMouseDown reports it.
					_mouseDown = true;
					DragMove();
					_mouseDown = false;
				}
			}
			catch (Exception)
			{ }
			finally
			{
			}
		}
		private void OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonUp(e);
				_mouseDown = false;
			}
			catch (Exception)
			{ }
			finally
			{
			}
		}
	}
}
