/*
 * Lazily creates one MiniImpl and one cached MinWindow; the first Instance call also initializes
 * the MinVM singleton, and ClearWnd drops the window so Wnd builds a new one.
 */
namespace Zenterix.MiniVideo
{
    public class MiniImpl
    {
        private static MiniImpl _instance=null;
        private static MinWindow _wnd = null;
        public static MiniImpl Instance()
        {
            if(_instance==null)
            {
                _instance = new MiniImpl();
                ViewModel.MinVM.Instance();
            }
            return _instance;
        }
        internal static MinWindow Wnd()
        {
            return _wnd ?? (_wnd = new MinWindow());
        }
        //! 释放
        public void ClearWnd()
        {
            _wnd = null;
        }
    }
}
