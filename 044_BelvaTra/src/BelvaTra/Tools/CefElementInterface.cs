using System;
using System.Windows;

namespace BelvaTra.Tools
{
    /// <summary>
    /// The embedded browser a plug-in hands back under the bus key "CreateWebView": its element for
    /// the visual tree, navigation, H5 SDK calls, input forwarding and the callbacks it raises.
    /// </summary>
    public abstract class CefElementInterface
    {
        public abstract FrameworkElement GetFrameworkElement();

        public abstract void Navigate(string urls, bool useToken);

        public abstract void Navigate(string urls, string param, bool useToken);

        public abstract void UpdataUrlParams(string param);

        public abstract string GetCurUrls();

        public abstract void Refresh();

        public abstract void Back();

        public abstract void Forward();

        public abstract void CallH5Sdk(string funName, string param);

        public abstract void SetActivity();

        public abstract void ShowDevTools();

        public abstract void Destroy();

        public abstract void InvokeScript(string functionName, object[] parameters);

        public abstract void ExtendInterface(string functionName, object[] parameters);

        public abstract void SetOnload(Action<object> act);

        public abstract void SetOnUnload(Action<object> act);

        public abstract void SetOnCrash(Action<int> act);

        public abstract void SetOnWebsiteActive(Action<int> act);

        public abstract void SetOnDocumentReady(Action<string> act);

        public abstract void SetOnConsoleError(Action<string> act);

        public abstract void SetOnLoadStateChange(Action<bool> act);

        public abstract void SetOnLoadingError(Action<string> act);

        public abstract void SetOnTitleChange(Action<string> act);

        public abstract void SetOnUrlsChange(Action<string> act);

        public abstract void SetOnWebsiteCreated(Action<IntPtr> act);

        public abstract void SetOnWebsiteNotice(Action<string, string> act);

        public abstract void SetOnCursorChanged(Action<int> act);

        public abstract void SetOnDoSizeChange(Action<int, int> act);

        public abstract void SetOnDoCloseWebsite(Action<object> act);

        public abstract void SetOnPaintUpdated(Action<byte[], int, int, Rect> act);

        public abstract void SetOnPaintUpdatedEx(Action<IntPtr, int, int, Rect> act);

        public abstract void SendLeftButtonDown(Point p, uint flag);

        public abstract void SendLeftButtonUp(Point p, uint flag);

        public abstract void SendRightButtonDown(Point p, uint flag);

        public abstract void SendRightButtonUp(Point p, uint flag);

        public abstract void SendMouseEvent(uint message, int x, int y, uint flag);

        public abstract void SendMouseWheelEvent(int x, int y, int delta, uint flag);

        public abstract void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey);

        public abstract void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey);

        public abstract void SendPressEvent(string code, uint flags, bool systemKey);

        public abstract void SendResize(Size size);
    }
}
