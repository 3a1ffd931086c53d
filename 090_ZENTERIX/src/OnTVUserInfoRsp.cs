/*
 * Holds a long uid, the ints iBarrageNum, iIsFans and iFansLevel, a badge name string, a long
 * badge id, a badge type and the int iSFFlag, under tags 0 to 7. The tag order follows WriteTo,
 * not the declaration order: the private fields declare _sBadgeName last, yet it takes tag 4.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVUserInfoRsp : JceStruct
    {
        private long _lUid;
        private int _iBarrageNum;
        private int _iIsFans;
        private int _iFansLevel;
        private long _lBadgeId;
        private int _iBadgeType;
        private int _iSFFlag;
        /// <summary>
        /// This is the only field with an initializer; the five ints and two longs start at zero.
        /// </summary>
        private string _sBadgeName = "";
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public int iBarrageNum
        {
            get { return _iBarrageNum; }
            set { _iBarrageNum = value; }
        }
        public int iIsFans
        {
            get { return _iIsFans; }
            set { _iIsFans = value; }
        }
        public int iFansLevel
        {
            get { return _iFansLevel; }
            set { _iFansLevel = value; }
        }
        public string sBadgeName
        {
            get { return _sBadgeName; }
            set { _sBadgeName = value; }
        }
        public long lBadgeId
        {
            get { return _lBadgeId; }
            set { _lBadgeId = value; }
        }
        public int iBadgeType
        {
            get { return _iBadgeType; }
            set { _iBadgeType = value; }
        }
        public int iSFFlag
        {
            get { return _iSFFlag; }
            set { _iSFFlag = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iBarrageNum, 1);
            _os.Write(iIsFans, 2);
            _os.Write(iFansLevel, 3);
            // The badge string at tag 4 comes before lBadgeId at tag 5, so the stream puts the
            // name before the id.
            _os.Write(sBadgeName, 4, false);
            _os.Write(lBadgeId, 5);
            _os.Write(iBadgeType, 6);
            _os.Write(iSFFlag, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // lUid and iBarrageNum take tags 0 and 1 here, while OnTVInfo puts lUid at 0 and
            // iBarrageNum at 2, so neither layout reads the other's data field for field.
            lUid = _is.Read(lUid, 0, false);
            iBarrageNum = _is.Read(iBarrageNum, 1, false);
            iIsFans = _is.Read(iIsFans, 2, false);
            iFansLevel = _is.Read(iFansLevel, 3, false);
            sBadgeName = _is.Read(sBadgeName, 4, false);
            lBadgeId = _is.Read(lBadgeId, 5, false);
            iBadgeType = _is.Read(iBadgeType, 6, false);
            iSFFlag = _is.Read(iSFFlag, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iBarrageNum, "iBarrageNum");
            _ds.Display(iIsFans, "iIsFans");
            _ds.Display(iFansLevel, "iFansLevel");
            _ds.Display(sBadgeName, "sBadgeName");
            _ds.Display(lBadgeId, "lBadgeId");
            _ds.Display(iBadgeType, "iBadgeType");
            _ds.Display(iSFFlag, "iSFFlag");
        }
    }
}
