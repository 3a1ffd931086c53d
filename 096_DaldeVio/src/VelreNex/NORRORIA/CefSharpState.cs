using Wup.Jce;
using System.Collections.Generic;

namespace VelreNex.NORRORIA
{
    /// <summary>
    /// State of the embedded browser component shared across processes. Tags 0 to 3 are fixed by
    /// the peer, so keep ReadFrom and WriteTo in step.
    /// </summary>
    public class CefSharpState : JceStruct
    {
        /// <summary>
        /// cef组件目录
        /// </summary>
        public string sComponentDir { get; set; } = "";

        /// <summary>
        /// cef资源是否解压成功
        /// </summary>
        public bool bZipSuccess { get; set; }

        /// <summary>
        ///主进程获取成功配置的标志
        /// </summary>
        public bool bHasFetchConfig { get; set; }

        /// <summary>
        /// cef组件标记
        /// </summary>
        public string sVersion { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sComponentDir = _is.Read(this.sComponentDir, 0, false); 
            this.bZipSuccess = _is.Read(this.bZipSuccess, 1, false);
            this.bHasFetchConfig = _is.Read(this.bHasFetchConfig, 2, false);
            this.sVersion = _is.Read(this.sVersion, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sComponentDir, 0, true);
            _os.Write(this.bZipSuccess, 1);
            _os.Write(this.bHasFetchConfig, 2);
            _os.Write(this.sVersion, 3, true);
        }
    }
}
