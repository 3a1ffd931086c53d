using System;
using SynoTec.Model;
using SynoTec.MsgBus;

namespace SynoTec.ReCharge.UserLevel
{
    /// <summary>
    /// The user-level window's model: a request to show it opens the user-level page in the browser
    /// with the login's web token, as the main client's welfare center (WelfareVm) opens it.
    /// </summary>
    public class UserLevelVM
    {
        private static readonly Lazy<UserLevelVM> lazyInstance = new Lazy<UserLevelVM>(() => new UserLevelVM());
        public static UserLevelVM Instance => lazyInstance.Value;

        public bool bDevEnv { get; private set; }
        public string sClickSource { get; private set; } = "";

        public void DevEnvHandle(bool devEnv)
        {
            bDevEnv = devEnv;
        }

        public void ShowUserLevelWnd(string clicksource)
        {
            sClickSource = clicksource ?? "";
            LogHelper.LogInfo($"ShowUserLevelWnd clicksource:{sClickSource}");
            string sUrl = "https://i.streamsite.example/index.php?m=UserLevel";
            if (bDevEnv)
            {
                sUrl = "https://test-i.streamsite.example/index.php?m=UserLevel";
            }
            BussinessProxy.RequestWebTokenUrl(sUrl, sUrl, (uid, sTokenUrl, context) =>
            {
                if (!CenterInfo.Instance.OpenTelmeTo(string.IsNullOrEmpty(sTokenUrl) ? sUrl : sTokenUrl, out var failInfo))
                    LogHelper.LogError($"ShowUserLevelWnd {failInfo}");
            });
        }
    }
}
