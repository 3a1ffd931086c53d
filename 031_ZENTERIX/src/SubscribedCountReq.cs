/*
 * Request holding two nested structs: a caller identity under tag 0 and an Activity under tag 1.
 * Both are auto-properties left null until set, and WriteTo, ReadFrom and Display handle them in
 * tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//获取活动订阅数请求

    public sealed class SubscribedCountReq : JceStruct {

        public UserId tId { get; set; }

        public Activity tTo { get; set; }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(tTo, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.tTo = (Activity) _is.Read(tTo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(tTo, "tTo");
        }


    }
}
