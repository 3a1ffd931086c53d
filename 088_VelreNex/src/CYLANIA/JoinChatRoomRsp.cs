/*
 * Reply to a join request, carrying a message string under tag 0 and a string map under tag 1.
 * WriteTo encodes them, ReadFrom decodes them in the same order, and Display prints them. sMessage
 * starts as "" through its backing field, while mpData is null until set.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
    public sealed class JoinChatRoomRsp : JceStruct
    {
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

        public Dictionary<string, string> mpData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, false);
            _os.Write(this.mpData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.mpData = _is.Read(this.mpData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sMessage, "sMessage");
            jceDisplayer.Display(this.mpData, "mpData");
        }

        private string _sMessage = "";
    }
}
