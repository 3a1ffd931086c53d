/*
 * Jce struct holding four long properties, eight strings, the public field lSupportFunctionVersion
 * and the vExpInfo dictionary. ReadFrom and WriteTo use tags 0 to 13 in declaration order. Any
 * error inside either is swallowed, leaving the fields or the stream as they were when it
 * happened.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class StartArgs : JceStruct
    {
        public long lUid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        /// <summary>
        /// hWnd is a long, so a caller holding an IntPtr handle has to convert it before assigning.
        /// </summary>
        public long hWnd { get; set; }
        public string sNick { get; set; }

        public string sReadPipeName { get; set; }
        public string sWritePipeName { get; set; }
        public string sTerminal { get; set; }
        
        //模块版本
        public string sAudVersion { get; set; }
        //现阶段 客户端传HNLIVE
        public string sPCType { get; set; }
        //客户端YY版本默认值空表示
        public string sYYVersion { get; set; }
        // 客户端模板默认值空表示
        public string sTamplateVersion { get; set; }
        // Camera支持功能版本
        public long lSupportFunctionVersion;

        /// <summary>
        /// vExpInfo goes out at tag 13 and comes back by casting the read result to
        /// Dictionary&lt;string, string&gt;.
        /// </summary>
        public Dictionary<string, string> vExpInfo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                // Tags here must match WriteTo one for one. A failure part way stops decoding, and
                // later fields keep their prior values.
                this.lUid = _is.Read(this.lUid, 0, false);
                this.lTid = _is.Read(this.lTid, 1, false);
                this.lSid = _is.Read(this.lSid, 2, false);
                this.hWnd = _is.Read(this.hWnd, 3, false);
                this.sNick = _is.Read(this.sNick, 4, false);
                this.sReadPipeName = _is.Read(this.sReadPipeName, 5, false);
                this.sWritePipeName = _is.Read(this.sWritePipeName, 6, false);
                this.sTerminal = _is.Read(this.sTerminal, 7, false);
                this.sAudVersion = _is.Read(this.sAudVersion, 8, false);
                this.sPCType = _is.Read(this.sPCType, 9, false);
                this.sYYVersion = _is.Read(this.sYYVersion, 10, false);
                this.sTamplateVersion = _is.Read(this.sTamplateVersion, 11, false);
                this.lSupportFunctionVersion = _is.Read(this.lSupportFunctionVersion, 12, false);
                this.vExpInfo = (Dictionary<string, string>)_is.Read(this.vExpInfo, 13, false);
            }
            catch (Exception ex)
            {
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                _os.Write(this.lUid, 0);
                _os.Write(this.lTid, 1);
                _os.Write(this.lSid, 2);
                _os.Write(this.hWnd, 3);
                _os.Write(this.sNick, 4, false);
                _os.Write(this.sReadPipeName, 5, false);
                _os.Write(this.sWritePipeName, 6, false);
                _os.Write(this.sTerminal, 7, false);
                _os.Write(this.sAudVersion, 8, false);
                _os.Write(this.sPCType, 9, false);
                _os.Write(this.sYYVersion, 10, false);
                _os.Write(this.sTamplateVersion, 11, false);
                // lSupportFunctionVersion is a field rather than a property, but it is serialized
                // at tag 12 like the rest.
                _os.Write(this.lSupportFunctionVersion, 12);
                _os.Write(this.vExpInfo, 13);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
