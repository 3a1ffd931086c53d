using System;

namespace SynoTec.ReCharge.UserLevel
{
    /// <summary>
    /// The user-level window's model. The window itself is not in the code: a request to show it
    /// keeps where it came from and is logged.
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
        }
    }
}
