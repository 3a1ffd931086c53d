/*
 * Describes a navigation by its type and native URL pointer; Cancel is backed by m_result and
 * stays false unless a handler sets it.
 */
using System;

using BelvaTra.WebView.Core;

namespace Zenterix.WebView.UI
{
	public partial class NavigateEventArgs
	{
		private wkeNavigationType m_type;
		private IntPtr m_url;
		private bool m_result;

		public NavigateEventArgs(wkeNavigationType navigationType, IntPtr url)
		{
			m_type = navigationType;
			m_url = url;
		}

		public wkeNavigationType NavigationType
		{
			get
			{
				return m_type;
			}
		}

		public bool Cancel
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
