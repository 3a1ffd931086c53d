/*
 * Holds mutable static defaults for a new window's size, 640 by 480.
 */
namespace BelvaTra.WebView.Util
{
    class WindowDefaultAttributes
    {

        /** 
         * @brief 新窗口默认宽度
         */
        public static int DefaultWindowWidth = 640;

        /** 
         * @brief 新窗口默认高度
         */
        public static int DefaultWindowHeight = 480;
    }
}
