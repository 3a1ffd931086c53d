using BelvaTra.WebView.Core;
using System;
using System.Runtime.InteropServices;

namespace BelvaTra.WebView.UI
{
    #region CreateViewEventArgs

    /// <summary>
    /// Provides information about createview  event
    /// </summary>
    public class CreateViewEventArgs : MiniblinkEventArgs
	{
		private wkeNavigationType m_type;
		private IntPtr m_url;
		private IntPtr m_windowFeatures;
		private IntPtr m_result;

		/// <summary>
		/// Creates a new createview  event instance
		/// </summary>
		/// <param name="webView">current  handle</param>
		/// <param name="navigationType">navigation type</param>
		/// <param name="url">request url</param>
		/// <param name="windowFeatures">windows  feature</param>
		public CreateViewEventArgs(IntPtr webView, wkeNavigationType navigationType, IntPtr url, IntPtr windowFeatures) :
			base(webView)
		{
			m_type = navigationType;
			m_url = url;
			m_windowFeatures = windowFeatures;
			// Until a handler sets NewWebViewHandle, the result is the calling view's own handle.
			m_result = webView;
		}

		/// <summary>
		/// Get the navigation type.
		/// </summary>
		public wkeNavigationType NavigationType
		{
			get { return m_type; }
		}

		/// <summary>
		/// Get the url.
		/// </summary>
		public String URL
		{
			// Decoded again on every read and not cached. The pointer is only read here, so it
			// must still be live when the property is read.
			get
			{
				if (m_url != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_url));

				return string.Empty;
			}
		}

        /// <summary>
        /// Get the windows feature
        /// </summary>
        public wkeWindowFeatures WindowFeatures
		{
			get
			{
				if (m_windowFeatures != IntPtr.Zero)
					return (wkeWindowFeatures)Marshal.PtrToStructure(m_windowFeatures, typeof(wkeWindowFeatures));

				return default(wkeWindowFeatures);
			}
		}

		/// <summary>
		/// New webview handle
		/// </summary>
		public IntPtr NewWebViewHandle
		{
			get { return m_result; }
			set { m_result = value; }
		}
	}
	#endregion

	#region NavigateEventArgs

	/// <summary>
	/// Provides information about navigate event
	/// </summary>
	public class NavigateEventArgs
	{
		private wkeNavigationType m_type;
		private IntPtr m_url;
		private bool m_result;

		/// <summary>
		/// Creates a new navigate event instance
		/// </summary>
		/// <param name="navigationType">navigation type</param>
		/// <param name="url">request url</param>
		public NavigateEventArgs(wkeNavigationType navigationType, IntPtr url)
		{
			m_type = navigationType;
			m_url = url;
		}

		/// <summary>
		/// Get the navigation type.
		/// </summary>
		public wkeNavigationType NavigationType
		{
			get { return m_type; }
		}

		/// <summary>
		/// Get the url.
		/// </summary>
		public String URL
		{
			get
			{
				if (m_url != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_url));

				return string.Empty;
			}
		}

		/// <summary>
		/// get/set whether to cancel this browsing
		/// return： TRUE， canecl use not continue to goto this URL;
		/// return： FALSE， continue this browsing access.
		/// </summary>
		public bool Cancel
		{
			// Starts false, so navigation goes ahead unless a handler sets it.
			get { return m_result; }
			set { m_result = value; }
		}
	}
	#endregion

	#region TitleChangeEventArgs
	/// <summary>
	/// Provides information about title change event
	/// </summary>
	public class TitleChangeEventArgs
	{
		IntPtr m_title;

		/// <summary>
		/// Creates a new titleChange event instance
		/// </summary>
		/// <param name="title">title string</param>
		public TitleChangeEventArgs(IntPtr title)
		{
			m_title = title;
		}

		/// <summary>
		/// Get the title string
		/// </summary>
		public String Title
		{
			get
			{
				// Both the handle and the string pointer it yields are checked, and either one
				// being zero gives an empty string.
				if (m_title != IntPtr.Zero)
				{
					IntPtr title = MBApi.wkeGetStringW(m_title);
					if (title != IntPtr.Zero)
						return Marshal.PtrToStringUni(title);
				}

				return string.Empty;
			}
		}
	}
	#endregion

	#region DocumentReadyEventArgs

	/// <summary>
	/// Provides information about document ready event
	/// </summary>
	public class DocumentReadyEventArgs
	{
		public String m_url;
		IntPtr m_frame;

		/// <summary>
		/// Creates a new documentReady  event instance
		/// </summary>
		/// <param name="url">document url</param>
		/// <param name="frame">wkeFrame handle</param>
		public DocumentReadyEventArgs(String url, IntPtr frame)
		{
			m_url = url;
			m_frame = frame;
		}

		public string Url
		{
			get
			{
				return m_url;
			}
		}

		/// <summary>
		/// Get the wkeFrame handle
		/// </summary>
		public IntPtr Frame
		{
			get { return m_frame; }
		}
	}
	#endregion

	#region LoadUrlBeginEventArgs

	/// <summary>
	/// Provides information about loadUrlBegin event
	/// </summary>
	public class LoadUrlBeginEventArgs
	{
		private IntPtr m_url;
		private IntPtr m_job;
		private bool m_cancel;

		/// <summary>
		/// Creates a new loadUrlBegin event instance
		/// </summary>
		/// <param name="webView">current webview handle</param>
		/// <param name="url">current access url</param>
		/// <param name="job">net job pointer</param>
		public LoadUrlBeginEventArgs(IntPtr webView, IntPtr url, IntPtr job)
		{
			m_url = url;
			m_job = job;
		}

		/// <summary>
		/// Get the url.(UTF-8 string)
		/// </summary>
		public String URL
		{
			get
			{
				// These URLs are read as raw UTF-8 pointers, not through wkeGetStringW, so the two
				// decoders cannot be swapped.
				if (m_url != IntPtr.Zero)
					return Help.PtrToStringUTF8(m_url);

				return string.Empty;
			}
		}

		/// <summary>
		/// Get the wkeNetJob
		/// </summary>
		public IntPtr Job
		{
			get { return m_job; }
		}

		/// <summary>
		/// get/set whether to cancel this browsing 
		/// </summary>
		public bool Cancel
		{
			// Starts false, so the load proceeds unless a handler sets it.
			get { return m_cancel; }
			set { m_cancel = value; }
		}
    }
	#endregion

	#region LoadUrlEndEventArgs

	/// <summary>
	/// Provides information about loadUrlEnd event
	/// </summary>
	public class LoadUrlEndEventArgs
	{
		private IntPtr m_url;
		private IntPtr m_job;
		private IntPtr m_buf;
		private int m_len;

		/// <summary>
		/// Creates a new loadUrlEnd event instance
		/// </summary>
        /// <param name="url">current access url</param>
		/// <param name="job">net job pointer</param>
		public LoadUrlEndEventArgs(IntPtr url, IntPtr job, IntPtr buf, int len)
		{
			m_url = url;
			m_job = job;
			m_buf = buf;
			m_len = len;
		}

		/// <summary>
		/// Get the url.(UTF-8 string)
		/// </summary>
		public String URL
		{
			get
			{
				if (m_url != IntPtr.Zero)
					return Help.PtrToStringUTF8(m_url);

				return string.Empty;
			}
		}

		/// <summary>
		/// Get the wkeNetJob
		/// </summary>
		public IntPtr Job
		{
			get { return m_job; }
		}

		public byte[] Data
		{
			get
			{
				// Each read copies m_len bytes into a new array; for example, a length of 1024
				// gives a fresh 1024-byte array per call. A zero pointer gives null, not an empty
				// array. A zero length gives an empty array, and a negative length throws.
				if (m_buf != IntPtr.Zero)
				{
					byte[] ret = new byte[m_len];
					Marshal.Copy(m_buf, ret, 0, m_len);
					return ret;
				}
				else
				{
					return null;
				}
			}
		}
	}
	#endregion

	#region LoadingFinishArgs

	/// <summary>
	/// Provides information about page loading complete event
	/// </summary>
	public class LoadingFinishEventArgs
	{
		private IntPtr m_url;
		private wkeLoadingResult m_loadingResult;
		private IntPtr m_failedReason;

		/// <summary>
		/// Creates a new loadingFinish  event instance
		/// </summary>
		/// <param name="url">page url</param>
		/// <param name="result">loading result</param>
		/// <param name="failedReason">falied reason</param>
		public LoadingFinishEventArgs(IntPtr url, wkeLoadingResult result, IntPtr failedReason)
		{
			m_url = url;
			m_loadingResult = result;
			m_failedReason = failedReason;
		}

		/// <summary>
		/// Get the url.
		/// </summary>
		public String URL
		{
			get
			{
				if (m_url != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_url));

				return string.Empty;
			}
		}

		/// <summary>
		/// Get the LoadingResult
		/// </summary>
		public wkeLoadingResult LoadingResult
		{
			get { return m_loadingResult; }
		}

		/// <summary>
		/// Get the FailedReason
		/// </summary>
		public String FailedReason
		{
			get
			{
				// A zero pointer, which can happen for a successful load, gives an empty string
				// rather than null.
				if (m_failedReason != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_failedReason));

				return string.Empty;
			}
		}
	}
	#endregion

	#region NetResponseEventArgs

	/// <summary>
	/// Provides information about NetResponse event
	/// </summary>
	public class NetResponseEventArgs
	{
		private IntPtr m_url;
		private IntPtr m_job;
		private bool m_cancel;

		/// <summary>
		/// Creates a new netResponse  event instance
		/// </summary>
		/// <param name="url">response url</param>
		/// <param name="job">net job pointer</param>
		public NetResponseEventArgs(IntPtr url, IntPtr job)
		{
			m_url = url;
			m_job = job;
		}

		/// <summary>
		/// Get the url.(UTF-8 string)
		/// </summary>
		public String URL
		{
			get
			{
				if (m_url != IntPtr.Zero)
					return Help.PtrToStringUTF8(m_url);

				return string.Empty;
			}
		}

		/// <summary>
		/// Get the wkeNetJob pointer
		/// </summary>
		public IntPtr Job
		{
			get { return m_job; }
		}

		/// <summary>
		/// get/set whether to cancel this connect
		/// </summary>
		public bool Cancel
		{
			// Starts false, so the response is kept unless a handler sets it.
			get { return m_cancel; }
			set { m_cancel = value; }
		}
	}
	#endregion

	#region PaintBitUpdated
	/// <summary>
	/// A whole frame of Width by Height plus the dirty rectangle that changed. Only Buf can be
	/// replaced after construction.
	/// </summary>
	public class PaintBitUpdatedArgs
	{
        byte[] m_buf;

        int m_width;
		int m_height;

		int m_dirtyX;
		int m_dirtyY;
		int m_dirtyW;
		int m_dirtyH;

		public PaintBitUpdatedArgs(byte[] buf, int width, int height, int dirtyX, int dirtyY, int dirtyW, int dirtyH)
		{
            m_buf = buf;

            m_width = width;
			m_height = height;

			// The dirty rectangle is kept exactly as given; it is not clipped to Width and Height
			// here.
			m_dirtyX = dirtyX;
			m_dirtyY = dirtyY;
			m_dirtyW = dirtyW;
			m_dirtyH = dirtyH;
		}

        public byte[] Buf
        {
            get { return m_buf; }
            set { m_buf = value; }
        }

        public Int32 Width
		{
			get { return m_width; }
		}

		public Int32 Height
		{
			get { return m_height; }
		}

		public Int32 DirtyX
		{
			get { return m_dirtyX; }
		}

		public Int32 DirtyY
		{
			get { return m_dirtyY; }
		}

		public Int32 DirtyW
		{
			get { return m_dirtyW; }
		}

		public Int32 DirtyH
		{
			get { return m_dirtyH; }
		}
	}
	#endregion
}
