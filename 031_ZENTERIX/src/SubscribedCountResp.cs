/*
 * Response pairing an Activity struct under tag 0 with an int count under tag 1. The Activity sits
 * at tag 0 here but at tag 1 in SubscribedCountReq, so the two messages cannot be decoded with
 * each other's layout. The count starts at 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//获取活动订阅数响应

    public sealed class SubscribedCountResp : JceStruct {

        public Activity tTo { get; set; }

        private int _iCount = (int)0;

        public int iCount {
            get {
                return _iCount;
            }
            set {
                _iCount = value;
            }
        }


        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tTo, 0);
            _os.Write(iCount, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tTo = (Activity) _is.Read(tTo, 0, false);
            this.iCount = _is.Read(iCount, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tTo, "tTo");
            _ds.Display(iCount, "iCount");
        }


    }
}
