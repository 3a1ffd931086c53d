/*
 * Holds the start-up arguments for this process and moves them through a Jce stream as eight
 * tagged fields, numbered 0 to 7. WriteTo and ReadFrom list the fields in the same tag order, so a
 * value written under one tag comes back into the same property. Every string starts empty and the
 * header map starts as an empty dictionary, so nothing is null on a fresh instance before reading.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Mars
{
    public class StartArgs : JceStruct
    {
        /// <summary>
        /// 管道名
        /// </summary>
        public string sPipeName { get; set; } = "";

        /// <summary>
        /// 原UA
        /// </summary>
        public string sUA { get; set; } = "";

        /// <summary>
        /// 主进程中抓取的guid，用于上报,有NetCoreApp层的id统一上报需求
        /// </summary>
        public string sGuid { get; set; } = "";

        /// <summary>
        /// 标记是否是开发环境
        /// </summary>
        public bool bDev { get; set; }

        /// <summary>
        /// 收集命令行传过来的日志路径
        /// </summary>
        public string sLogPath { get; set; } = "";

        /// <summary>
        /// 主进程传出来的DeviceID
        /// </summary>
        public string sDeviceId { get; set; } = "";

        /// <summary>
        /// 命令行传过来的采样率
        /// </summary>
        public string sReportSampleNumsCfg { get; set; } = "";

        /// <summary>
        /// 主进程传来的自定义header
        /// </summary>
        public Dictionary<string, string> dicCustomHeaders { get; set; } = new Dictionary<string, string>();

        public override void ReadFrom(JceInputStream _is)
        {
            this.sPipeName = _is.Read(this.sPipeName, 0, false);
            this.sUA = _is.Read(this.sUA, 1, false);
            this.sGuid = _is.Read(this.sGuid, 2, false);
            this.bDev = _is.Read(this.bDev, 3, false);
            this.sLogPath = _is.Read(this.sLogPath, 4, false);
            this.sDeviceId = _is.Read(this.sDeviceId, 5, false);
            this.sReportSampleNumsCfg = _is.Read(this.sReportSampleNumsCfg, 6, false);
            // The generic argument names the map type to rebuild for tag 7. The current map is
            // passed as the fallback, so an absent tag keeps the existing dictionary.
            this.dicCustomHeaders = _is.Read<System.Collections.Generic.Dictionary<System.String, System.String>>(this.dicCustomHeaders, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPipeName, 0, true);
            _os.Write(this.sUA, 1, true);
            _os.Write(this.sGuid, 2, true);
            _os.Write(this.bDev, 3);
            _os.Write(this.sLogPath, 4, true);
            _os.Write(this.sDeviceId, 5, true);
            _os.Write(this.sReportSampleNumsCfg, 6, true);
            // The cast to IDictionary makes overload resolution bind this call to the Write
            // overload that takes a non-generic dictionary.
            _os.Write((System.Collections.IDictionary)this.dicCustomHeaders, 7);
        }
    }
}
