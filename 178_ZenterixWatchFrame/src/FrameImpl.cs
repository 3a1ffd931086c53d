/*
 * Hands out one shared FrameImpl and one shared WatchFrame page, each created lazily on first
 * request and kept in static fields; building FrameImpl first calls WatchViewModel.Instance().
 */
using Zenterix.Component;
using Zenterix.WatchFrame.ViewModel;
using System.Windows.Controls;

namespace Zenterix.WatchFrame
{
    public class FrameImpl : IZenterixComponent
    {
        static WatchFrame _frame;
        static FrameImpl _impl;

        public static FrameImpl CreateInstance()
        {
            if (_impl == null)
            {
                _impl = new FrameImpl();
            }
            return _impl;
        }

        private FrameImpl()
        {
            WatchViewModel.Instance();
        }

        public override Page CreatePage()
        {
            if (_frame == null)
            {
                _frame = new WatchFrame();
            }

            return _frame;
 
        }

    }
}
