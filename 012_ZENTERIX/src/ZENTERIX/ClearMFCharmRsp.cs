/*
 * Carries one string at tag 0, starting empty, which WriteTo writes, ReadFrom reads back as
 * optional, and Display prints.
 */
namespace ZENTERIX {
    public sealed class ClearMFCharmRsp : global::Wup.Jce.JceStruct {
        public ClearMFCharmRsp() {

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
            // When tag 0 is missing, the current value is returned, so the empty default or a
            // previously read string survives.
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            new global::Wup.Jce.JceDisplayer(_os, _level).Display(this.sMessage, "sMessage");
        }
        private string _sMessage = "";
    }
}
