/*
 * Response carrying a viewer's profile in a live room: uid, barrage count, fan status and level,
 * badge name, id and type, two flags, and a nested CustomBadgeDynamicExternal. The ten values map
 * one-to-one onto Jce tags 0 through 9. WriteTo serializes them in ascending tag order, ReadFrom
 * restores them from the same tags, and Display renders each under its property name. Scalars
 * start at 0 and sBadgeName at an empty string, so a new or partly read object reports those
 * defaults.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class OnTVUserInfoRsp : JceStruct
    {
        ///
        /// 大于0为正常，小于0的话，前端不做展现
        ///
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = 0L;

        public int iBarrageNum { get { return _iBarrageNum; } set { _iBarrageNum = value; } }
        private int _iBarrageNum = 0;

        public int iIsFans { get { return _iIsFans; } set { _iIsFans = value; } }
        private int _iIsFans = 0;

        public int iFansLevel { get { return _iFansLevel; } set { _iFansLevel = value; } }
        private int _iFansLevel = 0;

        public String sBadgeName { get { return _sBadgeName; } set { _sBadgeName = value; } }
        private String _sBadgeName = "";

        public long lBadgeId { get { return _lBadgeId; } set { _lBadgeId = value; } }
        private long _lBadgeId = 0L;

        public int iBadgeType { get { return _iBadgeType; } set { _iBadgeType = value; } }
        private int _iBadgeType = 0;

        public int iSFFlag { get { return _iSFFlag; } set { _iSFFlag = value; } }
        private int _iSFFlag = 0;

        public int iCustomBadgeFlag { get { return _iCustomBadgeFlag; } set { _iCustomBadgeFlag = value; } }
        private int _iCustomBadgeFlag = 0;

        /// <summary>
        /// This property has no initializer, so it stays null unless it is set or read from tag 9.
        /// Code that reaches into the badge details needs a null check first.
        /// </summary>
        public CustomBadgeDynamicExternal tCustomBadgeEx { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iBarrageNum, 1);
            _os.Write(iIsFans, 2);
            _os.Write(iFansLevel, 3);
            _os.Write(sBadgeName, 4, true);
            _os.Write(lBadgeId, 5);
            _os.Write(iBadgeType, 6);
            _os.Write(iSFFlag, 7);
            _os.Write(iCustomBadgeFlag, 8);
            // The cast makes overload resolution pick the JceStruct form of Write for the nested
            // badge object.
            _os.Write((JceStruct)tCustomBadgeEx, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every Read call passes the current value with require set to false. When a peer
            // omits a tag, the property keeps its value instead of the read failing.
            lUid = _is.Read(lUid, 0, false);
            iBarrageNum = _is.Read(iBarrageNum, 1, false);
            iIsFans = _is.Read(iIsFans, 2, false);
            iFansLevel = _is.Read(iFansLevel, 3, false);
            sBadgeName = _is.Read(sBadgeName, 4, false);
            lBadgeId = _is.Read(lBadgeId, 5, false);
            iBadgeType = _is.Read(iBadgeType, 6, false);
            iSFFlag = _is.Read(iSFFlag, 7, false);
            iCustomBadgeFlag = _is.Read(iCustomBadgeFlag, 8, false);
            tCustomBadgeEx = (CustomBadgeDynamicExternal)_is.Read<CustomBadgeDynamicExternal>(tCustomBadgeEx, 9, false);
        }

        /// <summary>
        /// The output order matches the tag order, so Display output lines up with the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iBarrageNum, "iBarrageNum");
            _ds.Display(this.iIsFans, "iIsFans");
            _ds.Display(this.iFansLevel, "iFansLevel");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.iBadgeType, "iBadgeType");
            _ds.Display(this.iSFFlag, "iSFFlag");
            _ds.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
            _ds.Display(this.tCustomBadgeEx, "tCustomBadgeEx");
        }
    }
}
