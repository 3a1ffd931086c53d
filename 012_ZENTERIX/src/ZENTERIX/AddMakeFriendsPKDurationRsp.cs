/*
 * Wraps a single string at tag 0 as a JCE struct, and WriteTo, ReadFrom and Display each handle
 * only that field.
 */
namespace ZENTERIX {
    public sealed class AddMakeFriendsPKDurationRsp : global::Wup.Jce.JceStruct {
        public AddMakeFriendsPKDurationRsp() {

        }
        public string sMessage {
            get { 
                return this._sMessage; 
            }
            set {
                this._sMessage = value; 
            }

        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.sMessage, 0, true);
        }
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            // If tag 0 is absent, the read falls back to the current value, which on a new
            // instance is the empty string from the field initializer.
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            new global::Wup.Jce.JceDisplayer(_os, _level).Display(this.sMessage, "sMessage");
        }
        private string _sMessage = "";
    }
}
