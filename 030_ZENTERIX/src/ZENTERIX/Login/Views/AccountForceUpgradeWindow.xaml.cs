/*
 * Shows a borderless, draggable window that loads Url in the embedded browser control. Page script
 * can close the window, open http or https links in the default browser, or hand over H5 login
 * data through a script object. H5 data closes the window, queues an H5LoginProcedure on
 * LoginProcedure and runs it. The close button finishes the current procedure as canceled.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Zenterix.Login.Procedure;
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.Scripts;
using Zenterix.Login.Procedure.SessionCache;
using BelvaTra.Dispatcher;
using BelvaTra.WebViewCtrl;

namespace Zenterix.Login.Views
{
	public partial class AccountForceUpgradeWindow : Window
	{
		public string Url { get; set; }
		internal ILoginProcedure LoginProcedure { get; set; }
		internal ILoginEventHandler LoginEventHandler { get; set; }

		private readonly AccountForceUpgradeScriptObject _scriptObject = new AccountForceUpgradeScriptObject();

		public AccountForceUpgradeWindow()
		{
			InitializeComponent();

			this.UseLayoutRounding = true;

			_scriptObject.EventPageClose += CloseWindow;
			_scriptObject.EventOpenUrl += OnJsOpenUrlCallback;
			_scriptObject.EventH5Login += OnLoginH5JsCallback;
			// The script object is attached in the constructor, so page script can reach it as
			// soon as Window_Loaded navigates.
			QRWeb.ObjectForScripting = _scriptObject;
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);

			if (e.ButtonState == MouseButtonState.Pressed)
			{
				this.DragMove();
			}
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			this.CloseWindow();
			// CloseWindow only queues the close, so the procedure is finished as canceled before
			// the window has actually closed.
			LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Canceled, this));
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrEmpty(Url))
			{
				QRWeb.Navigate(Url, false);
			}
		}

		public void CloseWindow()
		{
			// Posting the close to the UI thread lets script callbacks close the window even when
			// they do not run on the UI thread.
			DispatcherHelper.InvokeOnUIAsync(this.Close);
		}

		/// <summary>
		/// Js内定制的Url回调
		/// </summary>
		/// <param name="sUrl">Url地址</param>
		private void OnJsOpenUrlCallback(string sUrl)
		{
			// Only absolute, well-formed URLs whose scheme is http or https are opened. Others,
			// such as file or mailto links, return without any action.
			if (!Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
			{
				return;
			}

			if (!Uri.TryCreate(sUrl, UriKind.Absolute, out Uri uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
			{
				return;
			}

			Process.Start(new ProcessStartInfo
			{
				FileName = sUrl,
				UseShellExecute = true
			});
		}

		private void OnLoginH5JsCallback(string data)
		{
			this.CloseWindow();
			StartH5LoginProcedure(data);
		}

		private void StartH5LoginProcedure(string data)
		{
			// Handler order in the chain: the caller's LoginEventHandler first, if set, then a
			// LoginProxyEventHandler bound to this procedure and window.
			var onionHandler = new OnionEventHandler();

			if (LoginEventHandler != null)
			{
				onionHandler.AddEventHandler(LoginEventHandler);
			}

			onionHandler.AddEventHandler(new LoginProxyEventHandler()
			{
				LoginProcedure = LoginProcedure,
				CurrentLoginWindow = this
			});

			// When LoginProcedure is null, the window has already been told to close, but no H5
			// login procedure is queued or started.
			LoginProcedure?.AppendProcedure(new H5LoginProcedure()
			{
				LoginParams = new H5LoginParameters() { H5LoginCode = data },
				LoginEventHandler = onionHandler
			});

			LoginProcedure?.ExecuteNext();
		}
	}
}
