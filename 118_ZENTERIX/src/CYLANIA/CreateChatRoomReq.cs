/*
 * Describes a request to create a chat room: the user identifier, the app id and a map of room
 * data. These are written and read under Jce tags 0, 1 and 2 in that order, and Display lists the
 * same fields by name.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class CreateChatRoomReq : Wup.Jce.JceStruct
    {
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
        /// <summary>
        /// Room data with string keys and values; null until assigned, since no initializer is
        /// given.
        /// </summary>
        public Dictionary<string, string> mpRoomData { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.mpRoomData, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The tags here must stay equal to those in WriteTo, or a round trip puts values into
            // the wrong fields.
            this.tId = (CYLANIA.BizUserId)_is.Read<CYLANIA.BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read<string>(this.sAppId, 1, false);
            this.mpRoomData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpRoomData, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<CYLANIA.BizUserId>(this.tId, "tId");
            _dis.Display(this.sAppId, "sAppId");
            _dis.Display<string, string>(this.mpRoomData, "mpRoomData");
        }
    }
}
