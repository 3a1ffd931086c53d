/*
 * Holds a message's sender uid, sender nickname and text, written to and read from Jce tags 0 to 2
 * and printed by Display.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 消息载体
    ///
    public sealed class RMessageBase : JceStruct
    {
        public long lSenderUid { get { return _lSenderUid; } set { _lSenderUid = value; } }
        private long _lSenderUid = 0L;

        public String sSenderNick { get { return _sSenderNick; } set { _sSenderNick = value; } }
        private String _sSenderNick = "";

        public String sContent { get { return _sContent; } set { _sContent = value; } }
        private String _sContent = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lSenderUid, 0);
            // Both strings start as empty strings rather than null, so a new object never hands
            // these calls a null string.
            _os.Write(sSenderNick, 1, true);
            _os.Write(sContent, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The reads are optional. If tag 2 is missing, the previous sContent stays in place,
            // which matters when one instance is reused for several reads.
            lSenderUid = _is.Read(lSenderUid, 0, false);
            sSenderNick = _is.Read(sSenderNick, 1, false);
            sContent = _is.Read(sContent, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lSenderUid, "lSenderUid");
            _ds.Display(this.sSenderNick, "sSenderNick");
            _ds.Display(this.sContent, "sContent");
        }
    }
}
