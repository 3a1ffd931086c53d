/*
 * Defines the request and response for starting a live session as JCE structs. Each one writes its
 * fields under fixed numeric tags, reads them back under the same tags, and prints them by name
 * through JceDisplayer. The request carries two integers at tags 0 and 1. The response carries a
 * result code at tag 0 and a message string at tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class StartBeginLiveReq : JceStruct
    {
        public int iRet { get; set; }
        public int iSourceType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRet, 0);
            _os.Write(iSourceType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRet = _is.Read(iRet, 0, false);
            iSourceType = _is.Read(iSourceType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display(iRet, "iRet");
            displayer.Display(iSourceType, "iSourceType");
        }
    }

    public sealed class StartBeginLiveRsp : JceStruct
    {
        public int iRet { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string sMsg { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRet, 0);
            _os.Write(sMsg, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRet = _is.Read(iRet, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display(iRet, "iRet");
            displayer.Display(sMsg, "sMsg");
        }
    }
}
