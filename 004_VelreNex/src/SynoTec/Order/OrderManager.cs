using System;

namespace SynoTec.Order
{
    /// <summary>
    /// The order pages of the applet process; the start tells it whether the main client runs
    /// against the test servers.
    /// </summary>
    public class OrderManager
    {
        private static readonly Lazy<OrderManager> lazyInstance = new Lazy<OrderManager>(() => new OrderManager());
        public static OrderManager Instance => lazyInstance.Value;

        public bool bDevEnv { get; private set; }

        public void DevEnvHandle(bool devEnv)
        {
            bDevEnv = devEnv;
        }
    }
}
