using System;
using System.Runtime.InteropServices;
using BelvaTra.WebView.Core;

namespace Zenterix.WebView.UI
{
    // The members the windows read from the engine's event data: its strings are wkeString
    // handles, read as UTF-16.
    public partial class TitleChangeEventArgs
    {
        public IntPtr Handle { get; set; }

        public string Title => Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_title));
    }

    public partial class NavigateEventArgs
    {
        public string URL => Marshal.PtrToStringUni(MBApi.wkeGetStringW(m_url));
    }

    public partial class CreateViewEventArgs
    {
        public wkeWindowFeatures WindowFeatures =>
            m_windowFeatures == IntPtr.Zero ? default : Marshal.PtrToStructure<wkeWindowFeatures>(m_windowFeatures);
    }
}
