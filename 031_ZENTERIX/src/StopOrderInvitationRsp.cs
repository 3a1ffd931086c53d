/*
 * Response message with a single string under tag 0, initialised to "". WriteTo, ReadFrom and
 * Display each touch only this field, and a missing tag on read keeps the current value.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//停止发布陪玩邀请消息应答

    public sealed class StopOrderInvitationRsp : JceStruct {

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
