/*
 * Holds a request to remove a member from a chat room: a user identifier, app id, room id, a long
 * uid, a string map and a leave-notice string. These are bound to Jce tags 0 to 5 in declaration
 * order, and WriteTo, ReadFrom and Display each walk all six fields in that same tag order.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class KickRoomMemberReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null by default, as is mpData; the strings start empty and lUid starts at 0.
        /// </summary>
        public CYLANIA.BizUserId tId { get; set; }
        private string _sAppId = "";
        public string sAppId
        {
            get
            {
                return this._sAppId;
            }
            set
            {
                this._sAppId = value;
            }
        }
        private string _sRoomId = "";
        public string sRoomId
        {
            get
            {
                return this._sRoomId;
            }
            set
            {
                this._sRoomId = value;
            }
        }
        /// <summary>
        /// Written at tag 3 with the two-argument Write, like the other non-string values, while
        /// the string writes pass an extra false.
        /// </summary>
        private long _lUid = default(long);
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }
        public Dictionary<string, string> mpData { get; set; }
        /// <summary>
        /// Stored under tag 5, the last tag in use, so a new field would take tag 6 in WriteTo,
        /// ReadFrom and Display alike.
        /// </summary>
        private string _sLeaveNoticeMes = "";
        public string sLeaveNoticeMes
        {
            get
            {
                return this._sLeaveNoticeMes;
            }
            set
            {
                this._sLeaveNoticeMes = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
            _os.Write(this.lUid, 3);
            _os.Write(this.mpData, 4);
            _os.Write(this.sLeaveNoticeMes, 5, false);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (CYLANIA.BizUserId)_is.Read<CYLANIA.BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read<string>(this.sAppId, 1, false);
            this.sRoomId = _is.Read<string>(this.sRoomId, 2, false);
            // Reads tag 3 as a long, passing the current value, which is 0 unless already set.
            this.lUid = _is.Read<long>(this.lUid, 3, false);
            this.mpData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpData, 4, false);
            this.sLeaveNoticeMes = _is.Read<string>(this.sLeaveNoticeMes, 5, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<CYLANIA.BizUserId>(this.tId, "tId");
            _dis.Display(this.sAppId, "sAppId");
            _dis.Display(this.sRoomId, "sRoomId");
            _dis.Display(this.lUid, "lUid");
            _dis.Display<string, string>(this.mpData, "mpData");
            _dis.Display(this.sLeaveNoticeMes, "sLeaveNoticeMes");
        }
    }
}
