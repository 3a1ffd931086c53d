/*
 * Carries a native URL pointer and job handle to handlers, which may set Cancel; Cancel stays
 * false until a handler sets it.
 */
using System;

namespace Zenterix.WebView.UI
{
	public class LoadUrlBeginEventArgs
	{
		private IntPtr m_url;
		private IntPtr m_job;
		private bool m_cancel;

		public LoadUrlBeginEventArgs(IntPtr webView, IntPtr url, IntPtr job)
		{
			m_url = url;
			m_job = job;
		}

		public IntPtr Job
		{
			get
			{
				return m_job;
			}
		}

		public bool Cancel
		{
			get
			{
				return m_cancel;
			}
			set
			{
				m_cancel = value;
			}
		}
	}
}
