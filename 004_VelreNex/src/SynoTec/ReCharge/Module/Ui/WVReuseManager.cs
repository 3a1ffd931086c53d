using System;

namespace SynoTec.ReCharge.Module.Ui
{
    /// <summary>
    /// Whether the recharge pages may use the CefSharp browser: set once the main client has sent
    /// the browser's path with recharge support on.
    /// </summary>
    public class WVReuseManager
    {
        private static readonly Lazy<WVReuseManager> lazyInstance = new Lazy<WVReuseManager>(() => new WVReuseManager());
        public static WVReuseManager Instance => lazyInstance.Value;

        public bool bReady { get; private set; }

        public void Init()
        {
            if (bReady)
                return;
            bReady = true;
            LogHelper.LogInfo("WVReuseManager Init");
        }
    }
}
