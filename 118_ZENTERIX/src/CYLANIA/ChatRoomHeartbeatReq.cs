/*
 * Holds a chat-room heartbeat request and moves it to and from the Jce wire format. WriteTo emits
 * tId, sAppId, sRoomId and mpData under tags 0 to 3, ReadFrom reads them back under the same tags,
 * and Display prints them by name.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class ChatRoomHeartbeatReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Has no initializer, so it is null until set or read; the two string properties below
        /// start as empty strings instead.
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
        /// Also null unless assigned, since the auto-property has no initializer.
        /// </summary>
        public Dictionary<string, string> mpData { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
            _os.Write(this.mpData, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reads in the same tag order WriteTo writes. Each Read gets the property's current
            // value and passes false as the last argument, the same for all four fields.
            this.tId = (CYLANIA.BizUserId)_is.Read<CYLANIA.BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read<string>(this.sAppId, 1, false);
            this.sRoomId = _is.Read<string>(this.sRoomId, 2, false);
            this.mpData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpData, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<CYLANIA.BizUserId>(this.tId, "tId");
            _dis.Display(this.sAppId, "sAppId");
            _dis.Display(this.sRoomId, "sRoomId");
            _dis.Display<string, string>(this.mpData, "mpData");
        }
    }
}
