namespace BelvaTra.UILibrary.Util
{
    public static class DpiScale
    {
        /// <summary>
        /// System DPI relative to 96, as BelvaTra.UI.Wnd.DPIHelper measures it.
        /// </summary>
        public static double GetDpiScale()
        {
            return BelvaTra.UI.Wnd.DPIHelper.GetDpiScale();
        }
    }
}
