/*
 * Request payload for refreshing items in a PC focus list. It carries a user identity, a refresh
 * position, an opaque byte context, string extras, a list of exposure maps and the other focus
 * items at tags 0 through 5. WriteTo, ReadFrom and Display walk the fields in the same order, and
 * ReadFrom treats each tag as optional.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RefreshPcFocusListItemReq : JceStruct
    {
        public UserId tId { get; set; } = null;

        private int _iRefreshPos = 0;
        public int iRefreshPos
        {
            get { return _iRefreshPos; }
            set { _iRefreshPos = value; }
        }

        public List<byte> vContext { get; set; } = null;
        public Dictionary<string, string> mpExtInfo { get; set; } = null;
        /// <summary>
        /// Each list entry is its own map from int to long, so several such maps can travel in one
        /// request.
        /// </summary>
        public List<Dictionary<int, long>> vExposureId { get; set; } = null;
        public List<PcFocusItemInfo> vOtherFocusItem { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(iRefreshPos, 1);
            _os.Write(vContext, 2);
            _os.Write((System.Collections.IDictionary)mpExtInfo, 3);
            _os.Write((object)vExposureId, 4);
            _os.Write((object)vOtherFocusItem, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = _is.Read<UserId>(tId, 0, false);
            iRefreshPos = _is.Read(iRefreshPos, 1, false);
            vContext = _is.Read<List<byte>>(vContext, 2, false);
            mpExtInfo = _is.Read<Dictionary<string, string>>(mpExtInfo, 3, false);
            // The full nested generic type is given so the stream can rebuild a list of
            // int-to-long maps from tag 4.
            vExposureId = _is.Read<List<Dictionary<int, long>>>(vExposureId, 4, false);
            vOtherFocusItem = _is.Read<List<PcFocusItemInfo>>(vOtherFocusItem, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(tId, "tId");
            d.Display(iRefreshPos, "iRefreshPos");
            d.Display<byte>(vContext, "vContext");
            d.Display<string, string>(mpExtInfo, "mpExtInfo");
            d.Display<Dictionary<int, long>>(vExposureId, "vExposureId");
            d.Display<PcFocusItemInfo>(vOtherFocusItem, "vOtherFocusItem");
        }
    }
}
