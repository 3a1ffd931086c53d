/*
 * Empty subclass of RpcWindow that adds nothing to its construction or behaviour.
 */
namespace Zenterix.WebView.UI
{
    // 主窗口
    internal class MainWindow : RpcWindow
    {
        public MainWindow()
        {
        }
    }
}
