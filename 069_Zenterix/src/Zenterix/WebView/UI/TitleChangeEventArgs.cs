/*
 * Holds the native pointer to a changed page title, set at construction.
 */
using System;

namespace Zenterix.WebView.UI
{
	public partial class TitleChangeEventArgs
	{
		private IntPtr m_title;

		public TitleChangeEventArgs(IntPtr title)
		{
			m_title = title;
		}
	}
}
