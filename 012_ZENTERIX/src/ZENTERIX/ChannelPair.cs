/*
 * Bundles three longs at tags 0, 1 and 2 of a JCE struct, and WriteTo, ReadFrom and Display each
 * walk them in that same order.
 */
namespace ZENTERIX {
    public sealed class ChannelPair : global::Wup.Jce.JceStruct {
        public ChannelPair() {

        }
        public long lTid {
            get { 
                return this._lTid; 
            }
            set {
                this._lTid = value; 
            }

        }

        public long lSid {
            get { 
                return this._lSid; 
            }
            set {
                this._lSid = value; 
            }

        }

        public long lPid {
            get { 
                return this._lPid; 
            }
            set {
                this._lPid = value; 
            }

        }

        /// <summary>
        /// All three are 64-bit and start at zero, so a fresh instance writes three zeros. The
        /// tags, not the property names, identify each value in the encoding, so swapping two tag
        /// numbers would silently swap the values a reader gets, and ReadFrom must change in step.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.lTid, 0);
            _os.Write(this.lSid, 1);
            _os.Write(this.lPid, 2);
        }
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.lTid = _is.Read(this.lTid, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.lTid, "lTid");
            _jd.Display(this.lSid, "lSid");
            _jd.Display(this.lPid, "lPid");
        }
        private long _lTid;
        private long _lSid;
        private long _lPid;
    }
}
