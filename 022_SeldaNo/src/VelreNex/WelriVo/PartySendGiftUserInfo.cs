/*
 * Serializes one seat's user details for the party seat list in the Jce format. Field order, types
 * and tags 0 to 6 match JiaoYouSendGiftUserInfo.
 */
namespace VelreNex.WelriVo
{
    using System;

    public class PartySendGiftUserInfo : Wup.Jce.JceStruct 
    {
        public bool bIsPresenter { get; set; } = false;
        public string sSeatPos { get; set; } = "";
        public System.Int64 lUserId { get; set; } = 0;
        public string sAvatar { get; set; } = "";
        public string sNick { get; set; } = "";
        public Int32 iPos { get; set; } = 0;
        public Int32 iSeatType { get; set; } = 0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the current value as its template and fallback, with false marking
            // the tag optional. Reordering tags here without doing the same in WriteTo breaks
            // round trips.
            this.bIsPresenter = (bool) _is.Read(this.bIsPresenter, 0, false);
            this.sSeatPos = (string) _is.Read(this.sSeatPos, 1, false);
            this.lUserId = (System.Int64) _is.Read(this.lUserId, 2, false);
            this.sAvatar = (string) _is.Read(this.sAvatar, 3, false);
            this.sNick = (string) _is.Read(this.sNick, 4, false);
            this.iPos = (Int32) _is.Read(this.iPos, 5, false);
            this.iSeatType = (Int32) _is.Read(this.iSeatType, 6, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.bIsPresenter, 0);
            _os.Write(this.sSeatPos, 1, false);
            _os.Write(this.lUserId, 2);
            _os.Write(this.sAvatar, 3, false);
            _os.Write(this.sNick, 4, false);
            _os.Write(this.iPos, 5);
            _os.Write(this.iSeatType, 6);
        }
    }
}
