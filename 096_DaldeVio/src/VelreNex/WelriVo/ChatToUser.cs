using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// bReOpenImWin defaults to true, so a sender that omits tag 4 gets reopening. To turn it off,
    /// false must be written explicitly.
    /// </summary>
    public class ChatToUser : JceStruct
    {
        public long lUid { get; set; }
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";
        public bool bSubscribe { get; set; }
        public bool bReOpenImWin { get; set; } = true;
        public string sJiaoyouOrderId { get; set; } = "";
        public int iJiaoyouOrderState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatar = _is.Read(this.sAvatar, 2, false);
            this.bSubscribe = _is.Read(this.bSubscribe, 3, false);
            this.bReOpenImWin = _is.Read(this.bReOpenImWin, 4, false);
            this.sJiaoyouOrderId = _is.Read(this.sJiaoyouOrderId, 5, false);
            this.iJiaoyouOrderState = _is.Read(this.iJiaoyouOrderState, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            // The third argument marks the string as written even when it is empty, so the
            // receiver always sees tag 1.
            _os.Write(this.sNick, 1, true);
            _os.Write(this.sAvatar, 2, true);
            _os.Write(this.bSubscribe, 3);
            _os.Write(this.bReOpenImWin, 4);
            _os.Write(this.sJiaoyouOrderId, 5, true);
            _os.Write(this.iJiaoyouOrderState, 6);
        }
    }
}
