/*
 * Carries the reply to a room edit: the edited room-data map under Jce tag 0 and a message string
 * under tag 1. WriteTo, ReadFrom and Display handle them in that order.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class EditChatRoomRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until assigned or read; the message string below starts empty instead.
        /// </summary>
        public Dictionary<string, string> mpEditRoomData { get; set; }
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
            _os.Write(this.mpEditRoomData, 0);
            _os.Write(this.sMessage, 1, false);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The map comes first here, at tag 0, whereas the request puts its map at tag 3; tag
            // numbers belong to each struct separately.
            this.mpEditRoomData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpEditRoomData, 0, false);
            this.sMessage = _is.Read<string>(this.sMessage, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<string, string>(this.mpEditRoomData, "mpEditRoomData");
            _dis.Display(this.sMessage, "sMessage");
        }
    }
}
