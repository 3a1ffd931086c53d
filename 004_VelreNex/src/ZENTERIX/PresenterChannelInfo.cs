/*
 * Holds seven numeric values for a presenter's channel and moves them through the Jce wire format.
 * WriteTo puts each field under a fixed numeric tag, ReadFrom reads the values back by the same
 * tags, and Display prints them by name. The tag numbers are what tie the two sides together, so
 * changing one method means making the same change in the other.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 主播频道信息
    /// </summary>
    public sealed class PresenterChannelInfo : JceStruct
    {
        public long lYYId
        {
            get => _lYYId;
            set { _lYYId = value; }
        }
        long _lYYId = 0;

        public long lTid
        {
            get => _lTid;
            set { _lTid = value; }
        }
        long _lTid = 0;

        public long lSid
        {
            get => _lSid;
            set { _lSid = value; }
        }
        long _lSid = 0;

        public int iSourceType
        {
            get => _iSourceType;
            set { _iSourceType = value; }
        }
        int _iSourceType = 0;

        // 0:横屏 1:竖屏
        public int iScreenType
        {
            get => _iScreenType;
            set { _iScreenType = value; }
        }
        int _iScreenType = 0;

        public long lUid
        {
            get => _lUid;
            set { _lUid = value; }
        }
        long _lUid = 0;

        // 主播直播间的游戏ID
        public int iGameId
        {
            get => _iGameId;
            set { _iGameId = value; }
        }
        int _iGameId = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            // The tags skip 2 and run 0, 1, then 3 to 7. ReadFrom uses the same numbers, so keep
            // both lists in step.
            _os.Write(lYYId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 3);
            _os.Write(iSourceType, 4);
            _os.Write(iScreenType, 5);
            _os.Write(lUid, 6);
            _os.Write(iGameId, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the fallback and false as the required flag,
            // so a missing tag leaves that field unchanged. For example, input without tag 5
            // leaves iScreenType at 0 on a new object.
            lYYId = _is.Read(lYYId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 3, false);
            iSourceType = _is.Read(iSourceType, 4, false);
            iScreenType = _is.Read(iScreenType, 5, false);
            lUid = _is.Read(lUid, 6, false);
            iGameId = _is.Read(iGameId, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lYYId, "lYYId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iScreenType, "iScreenType");
            _ds.Display(lUid, "lUid");
            _ds.Display(iGameId, "iGameId");
        }
    }

}
