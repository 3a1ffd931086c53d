using System;

namespace Zenterix.WebView.UI
{
    /// <summary>
    /// The web window is gone; Handle names it.
    /// </summary>
    public class WindowDestroyEventArgs
    {
        public WindowDestroyEventArgs(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    /// <summary>
    /// The web window is asked to close.
    /// </summary>
    public class WindowClosingEventArgs
    {
    }
}
