using System;

namespace SynoTec.ReCharge.ViewModel
{
    /// <summary>
    /// The recharge pages of the applet process; the start tells it whether the main client runs
    /// against the test servers.
    /// </summary>
    public class RechargeViewModel
    {
        private static readonly Lazy<RechargeViewModel> lazyInstance = new Lazy<RechargeViewModel>(() => new RechargeViewModel());
        public static RechargeViewModel Instance => lazyInstance.Value;

        public bool bDevEnv { get; private set; }

        public void DevEnvHandle(bool devEnv)
        {
            bDevEnv = devEnv;
        }
    }
}
