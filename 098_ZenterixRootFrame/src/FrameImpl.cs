/*
 * Hands out a single RootFrame page, created on the first CreateFrame call and returned again on
 * every later call.
 */
using System.Windows.Controls;

namespace Zenterix.RootFrame
{
    // 通过反射进行调用
    // 所有的UI类都需要实现一个CreateFrame地方法
    public class FrameImpl
    {
        #region Frame Create

        private static RootFrame _frame;

        public static Page CreateFrame()
        {
            if (_frame == null)
            {
                _frame = new RootFrame();
            }

            return _frame;
        }

        #endregion 
    }
}
