/*
 * Declares three Jce message types: flags sent with a re-download of the browser component, the
 * state of that component, and a general wrapper holding an integer, a string and a byte list.
 * Each type writes its fields under tags from 0 upward and reads them back under the same tags, so
 * the two methods must change together.
 */
using System;
using Wup.Jce;
using System.Collections.Generic;

namespace VelreNex.NORRORIA
{   
    /// <summary>
    ///  此结构体为双进程的cef在重新下载时传输消息的结构体
    /// </summary>
    public class CefSharpReDownload : JceStruct
    {
        /// <summary>
        /// 主进程发给子进程是否需要进度，
        /// 主进程自身传入该结构需要进度，不传为false
        /// </summary>
        public bool bNeedProgress { get; set; }

        /// <summary>
        /// 主进程告诉子进程是否需要强制下载
        /// </summary>
        public bool bForceDownload { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // On a fresh instance a missing tag 0 or 1 leaves the flag false, because the current
            // value is the fallback.
            this.bNeedProgress = _is.Read(this.bNeedProgress, 0, false);
            this.bForceDownload = _is.Read(this.bForceDownload, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bNeedProgress, 0);
            _os.Write(this.bForceDownload, 1);
        }

    }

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
            // sComponentDir and sVersion start empty, so a missing tag 0 or 3 on a fresh instance
            // yields an empty string rather than null.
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



    public class PrimaryProtocol : JceStruct
    {
        public int iUrl { get; set; }
        public string sSecPck { get; set; } = "";
        public System.Collections.Generic.List<byte> vData{ get; set; }



        public override void ReadFrom(JceInputStream _is)
        {
            this.iUrl =  _is.Read(this.iUrl,0,false); 
            this.sSecPck = _is.Read(this.sSecPck, 1, false);
            // vData has no initializer, so on a fresh instance it stays null when tag 2 is absent.
            // The generic argument names the byte list type to rebuild.
            this.vData = _is.Read<System.Collections.Generic.List<System.Byte>>(this.vData, 2, false);
		}
        

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag order here is iUrl at 0, sSecPck at 1 and vData at 2, matching ReadFrom. Only
            // the string write passes the extra true argument.
            _os.Write(this.iUrl, 0);
            _os.Write(this.sSecPck, 1, true);
            _os.Write(this.vData, 2);
        }
    }
}
