/*
 * Carries a list of UserRecItem entries at tag 0, a raw byte list at tag 1 and an int at tag 2.
 * ReadFrom casts each list back to its declared generic type, and Display names the element types
 * so that JceDisplayer can format the entries.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class GetPCRcmdLikeLiveRsp : JceStruct {
        public List<UserRecItem> vRcmdLive
        {
            get;set;
}

        public List<byte> vContext
        {
            get;set;
}

        /// <summary>
        /// Unlike the two lists, which start null, this int defaults to 0, and ReadFrom leaves it
        /// at 0 when tag 2 is absent.
        /// </summary>
        private int _iHasMore;
        public int iHasMore {
            get {
                return this._iHasMore;
            }
            set {
                this._iHasMore = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(vRcmdLive, 0);
            _os.Write(vContext, 1);
            _os.Write(this.iHasMore, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            vRcmdLive = (List<UserRecItem>)_is.Read(vRcmdLive, 0, false);
            vContext = (List<byte>)_is.Read(vContext, 1, false);
            this.iHasMore = _is.Read(this.iHasMore, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserRecItem>(this.vRcmdLive, "vRcmdLive");
            _ds.Display<byte>(this.vContext, "vContext");
            _ds.Display(this.iHasMore, "iHasMore");
        }
    }
}
