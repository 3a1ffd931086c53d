/*
 * Response message with a single string under tag 0, which WriteTo, ReadFrom and Display all
 * handle. The field starts as an empty string, so an unset reply carries "" rather than null.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//发布陪玩邀请消息应答

    public sealed class PublishOrderInvitationRsp : JceStruct {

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
