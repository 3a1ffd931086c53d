/*
 * Carries the reply to a room creation: the room id under tag 0, a room-data map under tag 1 and a
 * message under tag 2. WriteTo and ReadFrom walk the fields in tag order, and Display prints them
 * with their names.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class CreateChatRoomRsp : Wup.Jce.JceStruct
    {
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
        /// Unlike the two strings, which start empty, this map is null until set or read.
        /// </summary>
        public Dictionary<string, string> mpRoomData { get; set; }
        private string _sMessage = "";
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sRoomId, 0, false);
            _os.Write(this.mpRoomData, 1);
            _os.Write(this.sMessage, 2, false);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sRoomId = _is.Read<string>(this.sRoomId, 0, false);
            // The read result is cast back to the Dictionary type; the current map, possibly null,
            // is passed in together with tag 1.
            this.mpRoomData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpRoomData, 1, false);
            this.sMessage = _is.Read<string>(this.sMessage, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display(this.sRoomId, "sRoomId");
            _dis.Display<string, string>(this.mpRoomData, "mpRoomData");
            _dis.Display(this.sMessage, "sMessage");
        }
    }
}
