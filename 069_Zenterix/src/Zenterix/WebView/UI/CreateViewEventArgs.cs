/*
 * Carries a request to create a new web view: the navigation type, native URL and window-feature
 * pointers, and a result handle that a handler may replace through NewWebViewHandle.
 */
using System;

using BelvaTra.WebView.Core;

namespace Zenterix.WebView.UI
{
	public partial class CreateViewEventArgs : MiniblinkEventArgs
	{
		private wkeNavigationType m_type;
		private IntPtr m_url;
		private IntPtr m_windowFeatures;
		private IntPtr m_result;

		public CreateViewEventArgs(IntPtr webView, wkeNavigationType navigationType, IntPtr url, IntPtr windowFeatures)
			: base(webView)
		{
			m_type = navigationType;
			m_url = url;
			m_windowFeatures = windowFeatures;
			// The result starts as the originating view handle, so NewWebViewHandle returns that
			// view unless a handler assigns another.
			m_result = webView;
		}

		public wkeNavigationType NavigationType
		{
			get
			{
				return m_type;
			}
		}

		public IntPtr NewWebViewHandle
		{
			get
			{
				return m_result;
			}
			set
			{
				m_result = value;
			}
		}
	}
}
