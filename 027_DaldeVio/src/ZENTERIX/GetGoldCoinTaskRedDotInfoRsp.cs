/*
 * Response holding a single map from integer keys to GoldCoinTaskRedDotInfo entries, stored at tag
 * 0 and read back from the same tag.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetGoldCoinTaskRedDotInfoRsp : JceStruct
    {
        public Dictionary<int, GoldCoinTaskRedDotInfo> mpRedDotInfo { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mpRedDotInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current map is passed in as the default, and the type argument names the key and
            // value types to build from tag 0.
            this.mpRedDotInfo = _is.Read<Dictionary<int, GoldCoinTaskRedDotInfo>>(this.mpRedDotInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.mpRedDotInfo, "mpRedDotInfo");
        }
    }
}
