/*
 * Response message with one string under tag 0 that starts as "". WriteTo writes it, ReadFrom
 * reads it back as optional, and Display prints it under its name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//转让直播间应答

    public sealed class TransferLiveMeetingRoomRsp : JceStruct {

        private string _sMessage = "";

        public string sMessage {
            get {
                return _sMessage;
            }
            set {
                _sMessage = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0, false);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }


    }
}
