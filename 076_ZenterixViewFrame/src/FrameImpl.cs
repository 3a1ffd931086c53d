/*
 * Hands out one shared FrameImpl and one shared ViewPage; each is created on the first call and
 * kept in a static field, so every later call returns that same object.
 */
using Zenterix.ViewFrame;
using System.Windows.Controls;

namespace Zenterix.ViewFrame
{
    public class FrameImpl : Zenterix.Component.IZenterixComponent
    {
        public static FrameImpl CreateInstance()
        {
            return _impl = _impl ?? new FrameImpl();
        }

        public override Page CreatePage()
        {
            return _frame = _frame ?? new ViewPage();
        }

        private static ViewPage _frame;
        private static FrameImpl _impl;
    }
}
