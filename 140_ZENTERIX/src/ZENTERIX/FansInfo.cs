/*
 * Holds one user's fan badge record on tags 0 to 12: ids, a level, a score, several int flags, a
 * long rank, one text field, a nested CustomBadgeDynamicExternal struct and a variety value.
 * WriteTo, ReadFrom and Display walk these thirteen fields in the same order. Numeric fields start
 * at 0, the text field as an empty string and the nested struct as null. ReadFrom keeps those
 * values for any tag the input lacks. FansInfoDetail embeds this struct as its tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  用户的粉丝信息
    /// </summary>
    public sealed class FansInfo : JceStruct
    {
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        long _lUid;
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        long _lBadgeId;
        /// <summary>
        ///  用户的粉丝信息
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
        ///  用户的粉丝信息
        /// </summary>
        int _iBadgeLevel;
        /// <summary>
        ///  用户的粉丝信息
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
        ///  用户的粉丝信息
        /// </summary>
        int _iScore;
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        public int iScore
        {
            get
            {
                return _iScore;
            }
            set
            {
                _iScore = value;
            }
        }
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        int _iVFlag;
        /// <summary>
        ///  用户的粉丝信息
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
        ///  用户的粉丝信息
        /// </summary>
        int _iBadgeType;
        /// <summary>
        ///  用户的粉丝信息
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
        ///  用户的粉丝信息
        /// </summary>
        int _iSFFlag;
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        public int iSFFlag
        {
            get
            {
                return _iSFFlag;
            }
            set
            {
                _iSFFlag = value;
            }
        }
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        long _lVConsumRank;
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        public long lVConsumRank
        {
            // Backed by a long, while the flags around it are ints. It is written at tag 7 through
            // the long overload.
            get
            {
                return _lVConsumRank;
            }
            set
            {
                _lVConsumRank = value;
            }
        }
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        int _iCustomBadgeFlag;
        /// <summary>
        ///  用户的粉丝信息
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
        ///  用户的粉丝信息
        /// </summary>
        public string sFloorExter
        {
            get
            {
                return _sFloorExter;
            }
            set
            {
                _sFloorExter = value;
            }
        }
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        int _iExtinguished;
        /// <summary>
        ///  用户的粉丝信息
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
        ///  用户的粉丝信息
        /// </summary>
        public CustomBadgeDynamicExternal tExternal { get; set; }
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        int _iSFVariety;
        /// <summary>
        ///  用户的粉丝信息
        /// </summary>
        public int iSFVariety
        {
            get
            {
                return _iSFVariety;
            }
            set
            {
                _iSFVariety = value;
            }
        }
        /// <summary>
        /// Writes thirteen fields under tags 0 through 12 with no gaps. The numbers must stay the
        /// same as in ReadFrom for a round trip to restore each field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The longs and ints are written without the extra true argument. Only the string at
            // tag 9 carries it.
            _os.Write(lUid, 0);
            _os.Write(lBadgeId, 1);
            _os.Write(iBadgeLevel, 2);
            _os.Write(iScore, 3);
            _os.Write(iVFlag, 4);
            _os.Write(iBadgeType, 5);
            _os.Write(iSFFlag, 6);
            _os.Write(lVConsumRank, 7);
            _os.Write(iCustomBadgeFlag, 8);
            // sFloorExter is the only string field, and it carries the extra true argument as
            // every string write in these structs does.
            _os.Write(sFloorExter, 9, true);
            _os.Write(iExtinguished, 10);
            // The cast picks the JceStruct overload, so the nested value goes out as a struct
            // under tag 11. tExternal has no initializer and is null unless it is assigned or
            // read.
            _os.Write((JceStruct)tExternal, 11);
            _os.Write(iSFVariety, 12);
        }
        /// <summary>
        /// Every read is optional and receives the current field value, so a partial message
        /// updates only the tags it contains and leaves the rest as they were.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lBadgeId = _is.Read(lBadgeId, 1, false);
            iBadgeLevel = _is.Read(iBadgeLevel, 2, false);
            iScore = _is.Read(iScore, 3, false);
            iVFlag = _is.Read(iVFlag, 4, false);
            iBadgeType = _is.Read(iBadgeType, 5, false);
            iSFFlag = _is.Read(iSFFlag, 6, false);
            lVConsumRank = _is.Read(lVConsumRank, 7, false);
            iCustomBadgeFlag = _is.Read(iCustomBadgeFlag, 8, false);
            sFloorExter = _is.Read(sFloorExter, 9, false);
            iExtinguished = _is.Read(iExtinguished, 10, false);
            // The current tExternal is handed to Read and the result is cast back to
            // CustomBadgeDynamicExternal. A result of another runtime type would throw
            // InvalidCastException.
            tExternal = (CustomBadgeDynamicExternal)_is.Read(tExternal, 11, false);
            iSFVariety = _is.Read(iSFVariety, 12, false);
        }
        /// <summary>
        /// Prints each field with its name in tag order. The nested struct is handed to the
        /// displayer as a whole.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lUid, "lUid");
            _jd.Display(lBadgeId, "lBadgeId");
            _jd.Display(iBadgeLevel, "iBadgeLevel");
            _jd.Display(iScore, "iScore");
            _jd.Display(iVFlag, "iVFlag");
            _jd.Display(iBadgeType, "iBadgeType");
            _jd.Display(iSFFlag, "iSFFlag");
            _jd.Display(lVConsumRank, "lVConsumRank");
            _jd.Display(iCustomBadgeFlag, "iCustomBadgeFlag");
            _jd.Display(sFloorExter, "sFloorExter");
            _jd.Display(iExtinguished, "iExtinguished");
            _jd.Display(tExternal, "tExternal");
            _jd.Display(iSFVariety, "iSFVariety");
        }
        /// <summary>
        /// Starts empty, so sFloorExter is non-null on a new instance.
        /// </summary>
        string _sFloorExter = "";
    }
}
