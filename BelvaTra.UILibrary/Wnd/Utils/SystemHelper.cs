namespace BelvaTra.UILibrary.Wnd.Utils
{
    public static class SystemHelper
    {
        /// <summary>
        /// Pixels per device-independent pixel of the system, as FormattedText takes it.
        /// </summary>
        public static double dWndDIP
        {
            get { return BelvaTra.UI.Wnd.DPIHelper.GetDpiScale(); }
        }
    }
}
