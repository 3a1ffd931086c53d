namespace SeldaRex.Model
{
    class ReadyReportInfo
    {
        /// <summary>
        /// Report time kept as long, unlike the int times in ReportInfo.
        /// </summary>
        public long reportTime;
        public string version = "";
        public string regeditType = "";
    }

    class ReportInfo
    {
        /// <summary> 卸载信息上报时间ms </summary>
        public int UninstallReportTime;
        /// <summary> 卸载软件名称 </summary>
        public string UninstallName = "";
        /// <summary> 卸载软件版本 </summary>
        public string UninstallVersion = "";
        /// <summary> 卸载软件注册表类型 </summary>
        public string UninstallRegeditType = ""; // "": 读取bug脚本时配置" 1": HKLM-32 " 2":HKLM-64
        /// <summary> 防劫持配置-指定目录信息上报时间ms </summary>
        public int SpecifyReportTime;
        /// <summary> 防劫持配置-指定目录 </summary>
        public string SpecifyPath = "";
        /// <summary> 防劫持配置-指定目录 </summary>
        public string SpecifyKey = "";
        /// <summary> 防劫持配置-指定目录版本 </summary>
        public string SpecifyVersion = "";
        /// <summary> 防劫持配置-指定目录注册表类型 </summary>
        public string SpecifyRegeditType = ""; // "":无参考路径时使用配置中的 " 0":快速下载路径 " 1":GameConfig " 2":GameChat "3":HYBootstrap

        /// <summary>
        /// Selects which field group is meaningful: 1 uses the Uninstall fields, 2 the Specify
        /// fields.
        /// </summary>
        public int iReportType;//1卸载信息 2指定目录信息
    }
}
