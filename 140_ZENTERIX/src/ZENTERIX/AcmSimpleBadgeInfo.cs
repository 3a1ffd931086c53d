/*
 * Describes a user badge: id, type, name, level, official flag, custom-badge flag, two nested
 * structs for super-fan and custom data, and an extinguished state. Backed fields hold the scalars
 * with zero or empty defaults, and the two nested structs start as null. WriteTo and ReadFrom use
 * tags 0 to 8, and Display prints in the same order. ACRankItem carries this type as tBadgeInfo.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 徽章信息
    /// </summary>
    public sealed class AcmSimpleBadgeInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The field declaration order differs from the wire order: sBadgeName is declared first
        /// here but goes out under tag 2, after lBadgeId and iBadgeType.
        /// </summary>
        private string _sBadgeName = "";
        private long _lBadgeId = 0;
        private int _iBadgeType = 0;
        private int _iBadgeLevel = 0;
        /// <summary>
        /// iVFlag, iCustomBadgeFlag and iExtinguished are ints that their comments describe as 0/1
        /// switches. Other values are not rejected and are sent as given.
        /// </summary>
        private int _iVFlag = 0;
        private int _iCustomBadgeFlag = 0;
        private int _iExtinguished = 0;

        /// <summary>
        /// id
        /// </summary>
        public long lBadgeId
        {
            get
            {
                return _lBadgeId;
            }
            set
            {
                _lBadgeId = value;
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public int iBadgeType
        {
            get
            {
                return _iBadgeType;
            }
            set
            {
                _iBadgeType = value;
            }
        }

        /// <summary>
        /// 名称（非添加装饰的时候算上贵族等级）
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }

        /// <summary>
        /// 级别
        /// </summary>
        public int iBadgeLevel
        {
            get
            {
                return _iBadgeLevel;
            }
            set
            {
                _iBadgeLevel = value;
            }
        }

        /// <summary>
        /// 0-非官方，1-官方
        /// </summary>
        public int iVFlag
        {
            get
            {
                return _iVFlag;
            }
            set
            {
                _iVFlag = value;
            }
        }

        /// <summary>
        /// 装饰类型,0=默认徽章  1=8L装扮那种自定义徽章
        /// </summary>
        public int iCustomBadgeFlag
        {
            get
            {
                return _iCustomBadgeFlag;
            }
            set
            {
                _iCustomBadgeFlag = value;
            }
        }

        /// <summary>
        /// 超粉等级
        /// </summary>
        public ZENTERIX.SuperFansInfo tSuperFansInfo { get; set; } = null;

        /// <summary>
        /// 自定义徽章信息
        /// </summary>
        public ZENTERIX.CustomBadgeDynamicExternal tExternal { get; set; } = null;

        /// <summary>
        /// 0:常态 1:熄灭
        /// </summary>
        public int iExtinguished
        {
            get
            {
                return _iExtinguished;
            }
            set
            {
                _iExtinguished = value;
            }
        }
        /// <summary>
        /// Writes in tag order 0 to 8. That order follows the property declarations, not the
        /// private field order above.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lBadgeId, 0);
            _os.Write(this.iBadgeType, 1);
            _os.Write(this.sBadgeName, 2, true);
            _os.Write(this.iBadgeLevel, 3);
            _os.Write(this.iVFlag, 4);
            _os.Write(this.iCustomBadgeFlag, 5);
            // The two nested structs sit between the flags and iExtinguished, at tags 6 and 7.
            _os.Write(this.tSuperFansInfo, 6);
            _os.Write(this.tExternal, 7);
            _os.Write(this.iExtinguished, 8);
        }

        /// <summary>
        /// Each Read mirrors a Write above with the same tag. tSuperFansInfo and tExternal are
        /// passed their current value, which is null on a fresh instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lBadgeId = _is.Read(this.lBadgeId, 0, false);
            this.iBadgeType = _is.Read(this.iBadgeType, 1, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 2, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 3, false);
            this.iVFlag = _is.Read(this.iVFlag, 4, false);
            this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 5, false);
            this.tSuperFansInfo = _is.Read(this.tSuperFansInfo, 6, false);
            this.tExternal = _is.Read(this.tExternal, 7, false);
            this.iExtinguished = _is.Read(this.iExtinguished, 8, false);
        }

        /// <summary>
        /// Prints every member, including both nested structs, in the same order as the tags.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.iBadgeType, "iBadgeType");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iVFlag, "iVFlag");
            _ds.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
            _ds.Display(this.tSuperFansInfo, "tSuperFansInfo");
            _ds.Display(this.tExternal, "tExternal");
            _ds.Display(this.iExtinguished, "iExtinguished");
        }

    }
}
