/*
 * Holds 640 by 480 as default window dimensions.
 */
namespace Zenterix.WebView.Util {
    class WindowDefaultAttributes {
        public static int DefaultWindowWidth = 640;
        public static int DefaultWindowHeight = 480;
    }
}
