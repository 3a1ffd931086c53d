/*
 * Holds a room-entry message for a multi-person audio room: two long ids, a nested
 * DecorationInfoRsp, an app type and a list of CommEnterBanner entries, mapped to Jce tags 0 to 4.
 * WriteTo and ReadFrom must give each field the same tag, so that a peer reading the bytes finds
 * every value where it expects it. Display prints the fields by name in that same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 多人音视频进入房间提示
    /// </summary>
    public sealed class MultiAudioRoomEnterMsg : JceStruct
    {
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        private long _lUid;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        private long _lPid;

        /// <summary>
        /// Has no initializer, so it is null until set or read, unlike the value-type fields, which
        /// start at zero; vCommEnterBanner behaves the same way.
        /// </summary>
        public DecorationInfoRsp tDecorationInfo { get; set; }
        public int iAppType
        {
            get { return _iAppType; }
            set { _iAppType = value; }
        }
        private int _iAppType;

        public List<CommEnterBanner> vCommEnterBanner { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(tDecorationInfo, 2);
            _os.Write(iAppType, 3);
            _os.Write(vCommEnterBanner, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            tDecorationInfo = (DecorationInfoRsp) _is.Read(tDecorationInfo, 2, false);
            iAppType = _is.Read(iAppType, 3, false);
            vCommEnterBanner = (List<CommEnterBanner>) _is.Read(vCommEnterBanner, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lPid, "lPid");
            _ds.Display(tDecorationInfo, "tDecorationInfo");
            _ds.Display(iAppType, "iAppType");
            _ds.Display(vCommEnterBanner, "vCommEnterBanner");
        }
    }
}
