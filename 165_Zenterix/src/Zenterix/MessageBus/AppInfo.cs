/*
 * Process-wide holder of device and client descriptors, reached through Instance(); its values are
 * plain settable strings that start empty.
 */
namespace Zenterix.MessageBus
{
    public class AppInfo
    {
        /// <summary>
        /// Created when the type initializes, so Instance() finds it non-null and returns it; the
        /// locked check builds one only if it is null.
        /// </summary>
        private static AppInfo _instance = new AppInfo();
        private static object lockInstance = new object();

        public static AppInfo Instance()
        {
            try
            {
                if (_instance == null)
                {
                    lock (lockInstance)
                    {
                        if (_instance == null)
                        {
                            _instance = new AppInfo();
                        }
                    }
                }
            }
            catch { }

            return _instance;
        }

        public string sDeviceId { get; set; } = "";
        public string sDeviceName { get; set; } = "";
        public string sOSVersion { get; set; } = "";
        public string sCPUName { get; set; } = "";
        public string sPhisicalMemory { get; set; } = "";
        public string sGraphicsCard { get; set; } = "";
        public string sChannelName { get; set; } = "";
    }
}
