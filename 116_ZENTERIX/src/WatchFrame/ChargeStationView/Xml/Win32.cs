using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace Zenterix.WatchFrame.ChargeStationView.Xml {
    /// <summary>
    /// 本地ini的key-value对键
    /// </summary>
    class Win32 {
        /// <summary>
        /// 获取INI值
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern int GetPrivateProfileString(
                                  string section,
                                  string key,
                                  string def,
                                  System.Text.StringBuilder retVal,
                                  int size,
                                  string filePath);
        /// <summary>
        /// 保存INI配置
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern int WritePrivateProfileString(
                string section,
                string key,
                string val,
                string filePath);
    }
}
