/*
 * Holds a request to edit a chat room, carrying the user identifier, app id, room id and a map of
 * changed room data. The four fields map to Jce tags 0 to 3, and WriteTo, ReadFrom and Display all
 * visit them in that same order.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class EditChatRoomReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null by default, like mpEditRoomData; only the string fields have empty-string defaults.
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
        /// Edited room values keyed by string, stored under tag 3.
        /// </summary>
        public Dictionary<string, string> mpEditRoomData { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
            _os.Write(this.mpEditRoomData, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reads tags 0 to 3 back in WriteTo's order, giving each Read the property's current
            // value.
            this.tId = (CYLANIA.BizUserId)_is.Read<CYLANIA.BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read<string>(this.sAppId, 1, false);
            this.sRoomId = _is.Read<string>(this.sRoomId, 2, false);
            this.mpEditRoomData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpEditRoomData, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<CYLANIA.BizUserId>(this.tId, "tId");
            _dis.Display(this.sAppId, "sAppId");
            _dis.Display(this.sRoomId, "sRoomId");
            _dis.Display<string, string>(this.mpEditRoomData, "mpEditRoomData");
        }
    }
}
