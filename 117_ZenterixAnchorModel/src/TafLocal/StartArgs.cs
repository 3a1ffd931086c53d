/*
 * Jce start-up arguments that bring user, channel and window ids, the read and write pipe names,
 * and several version strings. Tags run from 0 to 13 in the same order for reading and writing.
 * Both directions catch exceptions, so a failing field ends the pass early. The fields handled
 * before it keep their new values, and those after it keep their old ones.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal {
    public class StartArgs : JceStruct
    {
        public long lUid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long hWnd { get; set; }
        public string sNick { get; set; }
        public string sReadPipeName { get; set; }
        public string sWritePipeName { get; set; }
        public string sTerminal { get; set; }
        public string sAudVersion { get; set; }
        public string sPCType { get; set; }
        public string sYYVersion { get; set; }
        public string sTamplateVersion { get; set; }
        /// <summary>
        /// Unlike its neighbours this is a public field, not a property; it is carried at tag 12.
        /// </summary>
        public long lSupportFunctionVersion;
        public Dictionary<string, string> vExpInfo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                lUid = _is.Read(lUid, 0, false);
                lTid = _is.Read(lTid, 1, false);
                lSid = _is.Read(lSid, 2, false);
                hWnd = _is.Read(hWnd, 3, false);
                sNick = _is.Read(sNick, 4, false);
                sReadPipeName = _is.Read(sReadPipeName, 5, false);
                sWritePipeName = _is.Read(sWritePipeName, 6, false);
                sTerminal = _is.Read(sTerminal, 7, false);
                sAudVersion = _is.Read(sAudVersion, 8, false);
                sPCType = _is.Read(sPCType, 9, false);
                sYYVersion = _is.Read(sYYVersion, 10, false);
                sTamplateVersion = _is.Read(sTamplateVersion, 11, false);
                lSupportFunctionVersion = _is.Read(lSupportFunctionVersion, 12, false);
                // A missing tag 13 leaves vExpInfo as it was, which is null on a new instance.
                vExpInfo = (Dictionary<string, string>)_is.Read((Dictionary<string, string>)vExpInfo, 13, false);
            }
            catch (Exception)
            {
                //ignore 兼容
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                _os.Write(lUid, 0);
                _os.Write(lTid, 1);
                _os.Write(lSid, 2);
                _os.Write(hWnd, 3);
                _os.Write(sNick, 4, false);
                _os.Write(sReadPipeName, 5, false);
                _os.Write(sWritePipeName, 6, false);
                _os.Write(sTerminal, 7, false);
                _os.Write(sAudVersion, 8, false);
                _os.Write(sPCType, 9, false);
                _os.Write(sYYVersion, 10, false);
                _os.Write(sTamplateVersion, 11, false);
                _os.Write(lSupportFunctionVersion, 12);
                // The dictionary is passed through the non-generic IDictionary overload of Write.
                _os.Write((System.Collections.IDictionary)vExpInfo, 13);
            }
            catch (Exception)
            {
                //ignore
            }
        }
    };
}
