/*
 * Carries the reply to a join request: a message under Jce tag 0 and a string map under tag 1,
 * written, read and displayed in that order.
 */
using System.Collections.Generic;
namespace CYLANIA
{
    public sealed class JoinChatRoomRsp : Wup.Jce.JceStruct
    {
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
        /// <summary>
        /// Null until set; the message starts as an empty string.
        /// </summary>
        public Dictionary<string, string> mpData { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.mpData, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read<string>(this.sMessage, 0, false);
            // The cast turns Read's result back into the Dictionary type of mpData, which is read
            // from tag 1.
            this.mpData = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mpData, 1, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display(this.sMessage, "sMessage");
            _dis.Display<string, string>(this.mpData, "mpData");
        }
    }
}
