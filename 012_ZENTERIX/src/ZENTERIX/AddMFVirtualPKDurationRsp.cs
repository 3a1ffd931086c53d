/*
 * Carries a string at tag 0 and a nested MFVirtualPKInfo struct at tag 1; WriteTo writes both,
 * ReadFrom reads both back as optional, and Display lists them by name.
 */
namespace ZENTERIX {
    public sealed class AddMFVirtualPKDurationRsp : global::Wup.Jce.JceStruct {
        public AddMFVirtualPKDurationRsp() {

        }
        public string sMessage {
            get { 
                return this._sMessage; 
            }
            set {
                this._sMessage = value; 
            }

        }

        public MFVirtualPKInfo tInfo {
            get;
            set;
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.sMessage, 0, true);
            // The cast to JceStruct picks the nested-struct overload of Write; tInfo has no
            // initializer, so it is null on a fresh instance, while sMessage starts as an empty
            // string.
            _os.Write((global::Wup.Jce.JceStruct) this.tInfo, 1);
        }
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.tInfo = (MFVirtualPKInfo) _is.Read(this.tInfo, 1, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.sMessage, "sMessage");
            _jd.Display(this.tInfo, "tInfo");
        }
        private string _sMessage = "";
    }
}
