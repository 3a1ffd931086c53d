/*
 * Carries the URL of a document that finished loading and its native frame handle, both set in the
 * constructor.
 */
using System;

namespace Zenterix.WebView.UI
{
	public class DocumentReadyEventArgs
	{
		public String m_url;
		private IntPtr m_frame;

		public DocumentReadyEventArgs(String url, IntPtr frame)
		{
			m_url = url;
			m_frame = frame;
		}

		public String Url
		{
			get
			{
				return m_url;
			}
		}

		public IntPtr Frame
		{
			get
			{
				return m_frame;
			}
		}
	}
}
