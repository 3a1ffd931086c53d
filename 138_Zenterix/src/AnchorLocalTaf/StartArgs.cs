/*
 * Bundles start-up values into a JCE struct with tags 0 to 13 in declaration order: three long
 * ids, a window handle, a nick, two pipe names, several version strings and a string map. ReadFrom
 * and WriteTo walk the same tag list, so a new field needs the next unused tag in both methods.
 * Both methods swallow any exception, which leaves the object or the output stream partly filled
 * and gives the caller no signal.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace AnchorLocalTaf
{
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
        /// Unlike the other members this is a plain field, not a property; it starts at 0 and stays
        /// 0 if tag 12 is missing from the stream.
        /// </summary>
        public long lSupportFunctionVersion = 0;
        public Dictionary<string, string> vExpInfo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // A throw at any tag stops reading there. Fields before that tag keep their new
            // values, and fields after it keep their old ones.
            try {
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
                // The read returns object, so the result is cast back to the dictionary type.
                vExpInfo = (Dictionary<string, string>)_is.Read(vExpInfo, 13, false);
            }             catch (System.Exception ) {
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            try {
                _os.Write(lUid, 0);
                _os.Write(lTid, 1);
                _os.Write(lSid, 2);
                _os.Write(hWnd, 3);
                _os.Write(sNick, 4);
                _os.Write(sReadPipeName, 5);
                _os.Write(sWritePipeName, 6);
                _os.Write(sTerminal, 7);
                _os.Write(sAudVersion, 8);
                _os.Write(sPCType, 9);
                _os.Write(sYYVersion, 10);
                _os.Write(sTamplateVersion, 11);
                _os.Write(lSupportFunctionVersion,12);
                _os.Write(vExpInfo, 13);
            }             catch (System.Exception ) {
            }
        }
    }
}
