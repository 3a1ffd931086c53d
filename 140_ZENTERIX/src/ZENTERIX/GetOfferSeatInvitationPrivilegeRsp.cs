/*
 * Holds a reply of sMessage and iState at tags 0 and 1, which are written, read and displayed in
 * that order.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetOfferSeatInvitationPrivilegeRsp : JceStruct {

        /// <summary>
        /// sMessage begins as the empty string and iState as 0, which is what a fresh reply holds
        /// if neither tag is decoded.
        /// </summary>
        private string _sMessage = "";
        public string sMessage {
            get {
                return _sMessage;
            }
            set {
                _sMessage = value;
            }
        }

        private int _iState = (int)0;
        public int iState {
            get {
                return _iState;
            }
            set {
                _iState = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0);
            _os.Write(iState, 1);
        }

        /// <summary>
        /// Both reads are optional, with the current value as the fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            sMessage = _is.Read(sMessage, 0, false);
            iState = _is.Read(iState, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(iState, "iState");
        }

    }

}
