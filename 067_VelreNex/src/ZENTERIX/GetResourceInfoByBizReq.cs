/*
 * Request struct that pairs a UserId struct at tag 0 with a map from int keys to string values at
 * tag 1; Display prints both through JceDisplayer.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetResourceInfoByBizReq : JceStruct
    {
        public UserId tUserId { get; set; }
        public Dictionary<int, string> mBizVersion { get; set; }
        public GetResourceInfoByBizReq()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The casts select the JceStruct and IDictionary Write overloads. Both properties
            // start null, so callers set them before writing.
            _os.Write((JceStruct)tUserId, 0);
            _os.Write((IDictionary)mBizVersion, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are optional, and each generic Read result is cast back to its property's
            // type.
            this.tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            this.mBizVersion = (Dictionary<int, string>)_is.Read<Dictionary<int, string>>(mBizVersion, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<UserId>(this.tUserId, "tUserId");
            _jd.Display<int, string>(this.mBizVersion, "mBizVersion");
        }
    }
}
