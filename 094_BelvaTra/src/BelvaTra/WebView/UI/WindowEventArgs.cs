using BelvaTra.WebView.Core;
using System;
using System.Runtime.InteropServices;

namespace BelvaTra.WebView.UI
{
    #region WindowClosingEventArgs
    /// <summary>
    /// Raised when the window is closing
    /// </summary>
    public class WindowClosingEventArgs
    {
        /// <summary>
        /// Create and initialize a useful instance
        /// </summary>
        public WindowClosingEventArgs()
        {
        }

        /// <summary>
        /// Whether the window may close.
        /// </summary>
        public bool WindowCloseAllowed { get; set; } = true;
    }
    #endregion

    #region ConsoleEventArgs

    /// <summary>
    /// Console message event
    /// </summary>
    public class ConsoleEventArgs
    {
        /// <summary>
        /// The three string pointers are decoded on each read, and a zero pointer gives an empty
        /// string. The level and line are stored as passed in.
        /// </summary>
        private wkeConsoleLevel m_level;
        private IntPtr m_message;
        private IntPtr m_sourceName;
        private UInt32 m_sourceLine;
        private IntPtr m_stackTrace;

        /// <summary>
        /// Create and initialize a useful instance
        /// </summary>
        /// <param name="level">Console message level</param>
		/// <param name="message">Display Information</param>
		/// <param name="sourceName">Source file path</param>
		/// <param name="sourceLine">Source code line</param>
		/// <param name="stackTrace">Call Stack</param>
        public ConsoleEventArgs(wkeConsoleLevel level, IntPtr message, IntPtr sourceName, UInt32 sourceLine, IntPtr stackTrace)
        {
            m_level = level;
            m_message = message;
            m_sourceName = sourceName;
            m_sourceLine = sourceLine;
            m_stackTrace = stackTrace;
        }

        /// <summary>
        /// Console message level
        /// </summary>
        public wkeConsoleLevel Level
		{
			get { return m_level; }
		}

        /// <summary>
        /// information
        /// </summary>
        public String Message
		{
			get
			{
				if (m_message != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_message));

				return string.Empty;
			}
		}

        /// <summary>
        /// Source file path
        /// </summary>
        public String SourceName
		{
			get
			{
				if (m_sourceName != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_sourceName));

				return string.Empty;
			}
		}

		/// <summary>
		/// Current line number
		/// </summary>
		public UInt32 SourceLine
		{
			// Returned unchanged as the unsigned value given; no offset is applied.
			get { return m_sourceLine; }
		}

        /// <summary>
        /// Call Stack Information
        /// </summary>
		public String StackTrace
		{
			get
			{
				if (m_stackTrace != IntPtr.Zero)
					return Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_stackTrace));

				return string.Empty;
			}
		}
	}
	#endregion
}
