/*
 * Hosts a web view for a third-party login page. The caller sets the URL with InitUrl, can add an
 * owner handle and a closed callback, then shows the window. On Loaded the window subscribes to
 * LoginProxyService.OnCallSuccess, creates the web view with a script callback object, and
 * navigates. When the page reports codes through JsCallTo, the third-party login starts and the
 * window closes. Unloaded destroys the web view and unsubscribes, and Closed raises the callback
 * and brings the owner or the main window to the top.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.Tools;
using BelvaTra.UI;
using BaseWindow = BelvaTra.WebViewProxy.UI.WebViewOsr;

namespace BelvaTra.LoginAgent.Module.H5Third
{
	/// <summary>
	/// Interaction logic for H5ThirdLoginWnd.xaml
	/// </summary>
	public partial class H5ThirdLoginWnd : Window
	{

		/// <summary>
		/// Read only in the Loaded handler, so it must be set before the window loads.
		/// </summary>
		internal string m_sNavigateUrl{ get; set; } = "";

		/// <summary>
		/// Stays zero unless SetWindowOwner got a non-zero handle; in that case Closed falls back
		/// to the main window.
		/// </summary>
		IntPtr hwndParent = IntPtr.Zero;
		BaseWindow _webViewCtrl = null;

		public H5ThirdLoginWnd(LoginProxyService.ThirdType type)
		{
			InitializeComponent();
			try
			{
				Loaded += ThirdLoginWnd_Loaded;
				Unloaded += H5ThirdLoginWnd_Unloaded;
				Closing += (_, _) => Owner?.Activate();
				Closed += ThirdWindow_Closed;
			}
			catch
			{
			}
		}

		private void H5ThirdLoginWnd_Unloaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Guards against a second Unloaded after the view is already gone.
				if (_webViewCtrl == null) return;

				_webViewCtrl.Destroy();
				BrowerGrid.Children.Remove(_webViewCtrl);
				_webViewCtrl = null;

				LoginProxyService.Instance.OnCallSuccess -= QRCodeWnd_LoginSuccess;
			}
			catch
			{
			}

		}

		public bool CreateWebView()
		{
			try
			{
				// Calling it again returns true without creating a second view.
				if (_webViewCtrl != null)
					return true;

				_webViewCtrl = new BaseWindow();

				// The view is added to BrowerGrid before it is set up and created; Unloaded undoes
				// these steps in reverse.
				BrowerGrid.Children.Add(_webViewCtrl);
				_webViewCtrl.WebViewType = 1;
				_webViewCtrl.InspectorPath = @"D:\front_end\inspector.html";
				_webViewCtrl.ObjectForScripting = new H5ThirdLoginJsCallBack(this);
				_webViewCtrl.Create();

				return true;
			}
			catch
			{

			}
			return false;
		}
		private void ThirdWindow_Closed(object? sender, EventArgs e)
		{
			try
			{
				ActWndClosed?.Invoke();
				// IsWindow stops the window from raising an owner handle that has since been
				// destroyed.
				if (hwndParent != IntPtr.Zero && WinApi.IsWindow(hwndParent))
				{
					WinApi.BringWindowToTop(hwndParent);
				}
				else
				{
					WinApi.BringWindowToTop(new WindowInteropHelper(FXService.Instance.GetMainWnd()).Handle);
				}
			}
			catch
			{
			}

		}

		public void JsCallTo(LoginProxyService.ThirdType type, string accessCode, string elriliaCode)
		{
			// The work is posted through Helper.InvokeOnUIAsync. The login task is not awaited, so
			// the window closes as soon as the login starts.
			Helper.InvokeOnUIAsync(() =>
			{
				try
				{
					LoginProxyService.Instance.LoginThirdAsync(type, accessCode, elriliaCode);
					Close();
				}
				catch
				{
				}
			});
		}

		private void ThirdLoginWnd_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				LoginProxyService.Instance.OnCallSuccess += QRCodeWnd_LoginSuccess;
				CreateWebView();
				_webViewCtrl.Navigate(m_sNavigateUrl, false);
			}
			catch
			{

			}

		}

		/// <summary>
		/// Raises the closed callback without closing the window, so the callback can run both here
		/// and again in ThirdWindow_Closed.
		/// </summary>
		private void QRCodeWnd_LoginSuccess(string arg1, string arg2)
		{
			Helper.InvokeOnUIAsync(() =>
			{
				try
				{
					ActWndClosed?.Invoke();
				}
				catch
				{
				}
			});
		}

		private Action ActWndClosed { get; set; }

		private void OnCloseClick(object sender, MouseButtonEventArgs e)
		{
			// When iLoginModel is 1, closing also brings back the normal login window.
			Close();
			// preload close 应该和loading窗口一致，关闭时可恢复到登录窗口
			if (LoginProxyService.Instance.iLoginModel == 1)
				LoginProxyService.Instance.OnShowNormalLoginWnd?.Invoke();
		}

		public void ShowWindowDialog(bool bModal)
		{
			if(bModal)
			{
				// ShowDialog blocks until the window closes; Show returns at once.
				ShowDialog();
			}
			else
			{
				Show();
			}
		}

		public void InitUrl(string sUrl)
		{
			try
			{
				m_sNavigateUrl = sUrl;
			}
			catch
			{
			}

		}

		public void SetWindowClosedAction(Action act)
		{
			ActWndClosed = act;
		}

		public void SetWindowOwner(IntPtr parent)
		{
			try
			{
				if (parent != IntPtr.Zero)
				{
					// Sets a Win32 owner handle, which works even when the parent is not a WPF
					// window.
					new WindowInteropHelper(this).Owner = parent;
					hwndParent = parent;
				}
			}
			catch
			{

			}

		}

		private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				base.OnMouseLeftButtonDown(e);
				if (e.ButtonState == MouseButtonState.Pressed)
					DragMove();
			}
			catch
			{
			}

		}
	}
}
