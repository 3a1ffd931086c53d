/*
 * Wraps a single LiveViewLimitInfo at Jce tag 0, so the limit fields travel as one nested struct
 * rather than as flat tags in this response.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class GetLiveViewLimitInfoRsp : JceStruct {
        public LiveViewLimitInfo tLimitInfo
        {
            get;set;
}

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tLimitInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tLimitInfo = (LiveViewLimitInfo)_is.Read(this.tLimitInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<LiveViewLimitInfo>(this.tLimitInfo, "tLimitInfo");
        }
    }
}
