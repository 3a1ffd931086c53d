/*
 * Describes the short form of a badge as a Jce struct: ID, name, level, V flag, type, two nested
 * info structs, a custom badge flag, a dynamic badge extension and an extinguished flag. WriteTo
 * sends these under the sparse tags 1, 3, 4, 12, 17, 18, 19, 22, 25 and 26. ReadFrom reads the
 * same tags in the same order, so the gaps are never written. Display prints every field by name.
 */
extern alias im;
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    using SuperFansInfo = im::ZENTERIX.SuperFansInfo;
    public sealed class SimpleBadgeInfo : JceStruct
    {
        /// <summary>
        /// Does nothing; every field keeps its declared initializer, and the three nested structs
        /// start null.
        /// </summary>
        public SimpleBadgeInfo()
        {

        }
        private Int64 _lBadgeId = 0;

        /// <summary>
        /// Badge Id
        /// </summary>
        public Int64 lBadgeId
        {
            get { return _lBadgeId; }
            set { _lBadgeId = value; }
        }

        private String _sBadgeName = "";

        /// <summary>
        /// Badge 名称
        /// </summary>
        public String sBadgeName
        {
            get { return _sBadgeName; }
            set { _sBadgeName = value; }
        }

        private Int32 _iBadgeLevel = 0;

        /// <summary>
        /// Badge等级
        /// </summary>
        public Int32 iBadgeLevel
        {
            get { return _iBadgeLevel; }
            set { _iBadgeLevel = value; }
        }

        private Int32 _iVFlag = 0;

        /// <summary>
        /// V认证状态
        /// </summary>
        public Int32 iVFlag
        {
            get { return _iVFlag; }
            set { _iVFlag = value; }
        }

        /// <summary>
        /// Stored as a plain Int32, so values outside the six listed in the summary are kept and
        /// sent unchanged.
        /// </summary>
        private Int32 _iBadgeType = 0;

        /// <summary>
        /// TYPE_DEFAULT == 0, TYPE_ANCHOR == 1, TYPE_FANS_CLUB == 2, TYPE_FANS_CLUB_DOUBLE == 3,
        /// TYPE_NOBLE == 4, TYPE_SUPER_FANS == 5;
        /// </summary>
        public Int32 iBadgeType
        {
            get { return _iBadgeType; }
            set { _iBadgeType = value; }
        }

        public FaithInfo tFaithInfo { get; set; }

        public SuperFansInfo tSuperFansInfo { get; set; }

        private Int32 _iCustomBadgeFlag = 0;

        /// <summary>
        /// 定制徽章标志位，0-普通徽章，1-动态徽章
        /// </summary>
        public Int32 iCustomBadgeFlag
        {
            get { return _iCustomBadgeFlag; }
            set { _iCustomBadgeFlag = value; }
        }

        /// <summary>
        /// Read and written at tag 25; no code here ties it to iCustomBadgeFlag, so it can be set
        /// whatever that flag says.
        /// </summary>
        public CustomBadgeDynamicExternal tExternal { get; set; }

        private Int32 _iExtinguished = 0;

        /// <summary>
        /// 是否灭牌，0-默认不灭牌，1-灭牌
        /// </summary>
        public Int32 iExtinguished
        {
            get { return _iExtinguished; }
            set { _iExtinguished = value; }
        }

        /// <summary>
        /// The tag numbers are the wire contract, so a new field needs its own tag number, matched
        /// in ReadFrom and by the peer that reads it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_lBadgeId, 1);
            _os.Write(_sBadgeName, 3, true);
            _os.Write(_iBadgeLevel, 4);
            _os.Write(_iVFlag, 12);
            _os.Write(_iBadgeType, 17);
            _os.Write(tFaithInfo, 18);
            _os.Write(tSuperFansInfo, 19);
            _os.Write(_iCustomBadgeFlag, 22);
            _os.Write(tExternal, 25);
            _os.Write(_iExtinguished, 26);
        }

        /// <summary>
        /// All reads are optional, so input that lacks a tag, for example a sender that omits tag
        /// 26, leaves that field at its current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            _lBadgeId = _is.Read(_lBadgeId, 1, false);
            _sBadgeName = _is.Read(_sBadgeName, 3, false);
            _iBadgeLevel = _is.Read(_iBadgeLevel, 4, false);
            _iVFlag = _is.Read(_iVFlag, 12, false);
            _iBadgeType = _is.Read(_iBadgeType, 17, false);
            tFaithInfo = (FaithInfo)_is.Read(tFaithInfo, 18, false);
            tSuperFansInfo = (SuperFansInfo)_is.Read(tSuperFansInfo, 19, false);
            _iCustomBadgeFlag = _is.Read(_iCustomBadgeFlag, 22, false);
            tExternal = (CustomBadgeDynamicExternal)_is.Read(tExternal, 25, false);
            _iExtinguished = _is.Read(_iExtinguished, 26, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_lBadgeId, "lBadgeId");
            _ds.Display(_sBadgeName, "sBadgeName");
            _ds.Display(_iBadgeLevel, "iBadgeLevel");
            _ds.Display(_iVFlag, "iVFlag");
            _ds.Display(_iBadgeType, "iBadgeType");
            _ds.Display(tFaithInfo, "tFaithInfo");
            _ds.Display(tSuperFansInfo, "tSuperFansInfo");
            _ds.Display(_iCustomBadgeFlag, "iCustomBadgeFlag");
            _ds.Display(tExternal, "tExternal");
            _ds.Display(_iExtinguished, "iExtinguished");
        }
    }
}
