using System;
using System.Windows;

namespace ObroLia
{
    /// <summary>
    /// The embedded browser a page plug-in hands back under "CreateWebView": its element for the
    /// visual tree, navigation, H5 SDK calls, and the callbacks it raises.
    /// </summary>
    public interface CefElementInterface
    {
        FrameworkElement GetFrameworkElement();

        void Navigate(string url, string param, bool bForceLoad);

        void UpdataUrlParams(string param);

        string GetCurUrls();

        void Refresh();

        void CallH5Sdk(string name, string json);

        void ShowDevTools();

        void Destroy();

        void SetOnLoadingError(Action<string> onError);

        void SetOnUrlsChange(Action<string> onUrlChange);

        void SetOnCrash(Action<int> onCrash);

        void SetOnWebsiteActive(Action<int> onActive);

        void SetOnLoadStateChange(Action<bool> onLoading);

        void SetOnWebsiteCreated(Action<IntPtr> onCreated);
    }
}
