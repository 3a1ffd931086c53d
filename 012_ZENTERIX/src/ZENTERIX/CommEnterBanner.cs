/*
 * Holds two ints and a byte list at tags 0, 1 and 2 of a JCE struct, written, read and displayed
 * in that order.
 */
namespace ZENTERIX {
    public sealed class CommEnterBanner : global::Wup.Jce.JceStruct {
        public CommEnterBanner() {

        }
        public int iBannerUri {
            get { 
                return this._iBannerUri; 
            }
            set {
                this._iBannerUri = value; 
            }

        }
        public int iViewType {
            get { 
                return this._iViewType; 
            }
            set {
                this._iViewType = value; 
            }

        }

        /// <summary>
        /// The byte payload is kept as List&lt;byte&gt; rather than an array. It has no
        /// initializer, so it is null until assigned or read, and nothing here parses its contents.
        /// </summary>
        public System.Collections.Generic.List<byte> vData {
            get;
            set;
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.iBannerUri, 0);
            _os.Write(this.iViewType, 1);
            // Unlike the other collections in these structs, this list is passed without a cast,
            // so overload resolution picks whichever Write overload best matches List<byte>.
            _os.Write(this.vData, 2);
        }
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.iBannerUri = _is.Read(this.iBannerUri, 0, false);
            this.iViewType = _is.Read(this.iViewType, 1, false);
            this.vData = (System.Collections.Generic.List<byte>) _is.Read(this.vData, 2, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.iBannerUri, "iBannerUri");
            _jd.Display(this.iViewType, "iViewType");
            _jd.Display(this.vData, "vData");
        }
        private int _iBannerUri;
        private int _iViewType;
    }
}
