/*
 * Holds one badge record as a Jce struct of 31 fields and converts it to and from the Jce wire
 * format. WriteTo sends every field in tag order 0 through 30. ReadFrom reads the same tags back
 * into the properties, and Display prints each field by name. All three methods must therefore
 * list the same fields with the same tags. The four strings start empty and the four nested
 * structs start null. SuperFansInfo is bound through the extern alias im to the
 * ZENTERIX.SuperFansInfo of the assembly referenced under that alias, not to a same-named type
 * reached through the global alias.
 */
extern alias im;
namespace ZENTERIX
{
    using SuperFansInfo = im::ZENTERIX.SuperFansInfo;
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// The three overrides below are the whole serialization contract for this sealed JceStruct
    /// subclass: a property that is not added to all three is neither sent, received nor shown.
    /// </summary>
    public sealed class BadgeInfo : JceStruct
    {
        /// <summary>
        /// Tag 0. Numeric fields are zero on a new instance until set or read, and that zero is
        /// what WriteTo passes to the stream.
        /// </summary>
        private long _lUid;
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }
        private long _lBadgeId;
        public long lBadgeId
        {
            get
            {
                return this._lBadgeId;
            }
            set
            {
                this._lBadgeId = value;
            }
        }
        /// <summary>
        /// Tag 2. It starts as an empty string rather than null, as do sBadgeName, sVLogo and
        /// sPresenterLogo, so a fresh instance hands non-null strings to WriteTo.
        /// </summary>
        private string _sPresenterNickName = "";
        public string sPresenterNickName
        {
            get
            {
                return this._sPresenterNickName;
            }
            set
            {
                this._sPresenterNickName = value;
            }
        }
        private string _sBadgeName = "";
        public string sBadgeName
        {
            get
            {
                return this._sBadgeName;
            }
            set
            {
                this._sBadgeName = value;
            }
        }
        /// <summary>
        /// Tags 4 to 9 are the six int fields from here through iQuota, in declaration order.
        /// </summary>
        private int _iBadgeLevel;
        public int iBadgeLevel
        {
            get
            {
                return this._iBadgeLevel;
            }
            set
            {
                this._iBadgeLevel = value;
            }
        }
        private int _iRank;
        public int iRank
        {
            get
            {
                return this._iRank;
            }
            set
            {
                this._iRank = value;
            }
        }
        private int _iScore;
        public int iScore
        {
            get
            {
                return this._iScore;
            }
            set
            {
                this._iScore = value;
            }
        }
        private int _iNextScore;
        public int iNextScore
        {
            get
            {
                return this._iNextScore;
            }
            set
            {
                this._iNextScore = value;
            }
        }
        private int _iQuotaUsed;
        public int iQuotaUsed
        {
            get
            {
                return this._iQuotaUsed;
            }
            set
            {
                this._iQuotaUsed = value;
            }
        }
        private int _iQuota;
        public int iQuota
        {
            get
            {
                return this._iQuota;
            }
            set
            {
                this._iQuota = value;
            }
        }
        /// <summary>
        /// Tags 10 and 11 are the two long fields lQuotaTS and lOpenTS.
        /// </summary>
        private long _lQuotaTS;
        public long lQuotaTS
        {
            get
            {
                return this._lQuotaTS;
            }
            set
            {
                this._lQuotaTS = value;
            }
        }
        private long _lOpenTS;
        public long lOpenTS
        {
            get
            {
                return this._lOpenTS;
            }
            set
            {
                this._lOpenTS = value;
            }
        }
        private int _iVFlag;
        public int iVFlag
        {
            get
            {
                return this._iVFlag;
            }
            set
            {
                this._iVFlag = value;
            }
        }
        private string _sVLogo = "";
        public string sVLogo
        {
            get
            {
                return this._sVLogo;
            }
            set
            {
                this._sVLogo = value;
            }
        }
        /// <summary>
        /// Tag 14. This auto-property has no initializer, so it is null on a new instance until
        /// assigned. The same holds for tFaithInfo, tSuperFansInfo and tExternal.
        /// </summary>
        public PresenterChannelInfo tChannelInfo { get; set; }
        private string _sPresenterLogo = "";
        public string sPresenterLogo
        {
            get
            {
                return this._sPresenterLogo;
            }
            set
            {
                this._sPresenterLogo = value;
            }
        }
        /// <summary>
        /// Tag 16, a long; iBadgeType follows at 17 and tFaithInfo at 18.
        /// </summary>
        private long _lVExpiredTS;
        public long lVExpiredTS
        {
            get
            {
                return this._lVExpiredTS;
            }
            set
            {
                this._lVExpiredTS = value;
            }
        }
        private int _iBadgeType;
        public int iBadgeType
        {
            get
            {
                return this._iBadgeType;
            }
            set
            {
                this._iBadgeType = value;
            }
        }
        public FaithInfo tFaithInfo { get; set; }
        /// <summary>
        /// Tag 19. Its type is the aliased im::ZENTERIX.SuperFansInfo, so ReadFrom and Display also
        /// work with that type and not with any other SuperFansInfo.
        /// </summary>
        public SuperFansInfo tSuperFansInfo { get; set; }
        /// <summary>
        /// Tags 20 to 24 run from iBaseQuota through iDayScore, and lVConsumRank at 21 is the only
        /// long among them.
        /// </summary>
        private int _iBaseQuota;
        public int iBaseQuota
        {
            get
            {
                return this._iBaseQuota;
            }
            set
            {
                this._iBaseQuota = value;
            }
        }
        private long _lVConsumRank;
        public long lVConsumRank
        {
            get
            {
                return this._lVConsumRank;
            }
            set
            {
                this._lVConsumRank = value;
            }
        }
        private int _iCustomBadgeFlag;
        public int iCustomBadgeFlag
        {
            get
            {
                return this._iCustomBadgeFlag;
            }
            set
            {
                this._iCustomBadgeFlag = value;
            }
        }
        private int _iAgingDays;
        public int iAgingDays
        {
            get
            {
                return this._iAgingDays;
            }
            set
            {
                this._iAgingDays = value;
            }
        }
        private int _iDayScore;
        public int iDayScore
        {
            get
            {
                return this._iDayScore;
            }
            set
            {
                this._iDayScore = value;
            }
        }
        public CustomBadgeDynamicExternal tExternal { get; set; }
        /// <summary>
        /// Tags 26 to 30 are the five int fields from here through iAutoDeductUpgrade.
        /// </summary>
        private int _iExtinguished;
        public int iExtinguished
        {
            get
            {
                return this._iExtinguished;
            }
            set
            {
                this._iExtinguished = value;
            }
        }
        private int _iExtinguishDays;
        public int iExtinguishDays
        {
            get
            {
                return this._iExtinguishDays;
            }
            set
            {
                this._iExtinguishDays = value;
            }
        }
        private int _iBadgeCate;
        public int iBadgeCate
        {
            get
            {
                return this._iBadgeCate;
            }
            set
            {
                this._iBadgeCate = value;
            }
        }
        private int _iLiveFlag;
        public int iLiveFlag
        {
            get
            {
                return this._iLiveFlag;
            }
            set
            {
                this._iLiveFlag = value;
            }
        }
        /// <summary>
        /// Tag 30 is the highest tag in use, so a new field would take a tag above it, added the
        /// same way in WriteTo, ReadFrom and Display.
        /// </summary>
        private int _iAutoDeductUpgrade;
        public int iAutoDeductUpgrade
        {
            get
            {
                return this._iAutoDeductUpgrade;
            }
            set
            {
                this._iAutoDeductUpgrade = value;
            }
        }

        /// <summary>
        /// Writes each property under its own tag in ascending order 0 to 30. ReadFrom finds fields
        /// by tag number. Changing a tag here without changing it there, or for data already
        /// written, puts the value in a different field or leaves it unread.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lBadgeId, 1);
            // String writes pass a third argument, true, that the numeric and struct writes do
            // not. Tags 3, 13 and 15 follow the same pattern.
            _os.Write(this.sPresenterNickName, 2, true);
            _os.Write(this.sBadgeName, 3, true);
            _os.Write(this.iBadgeLevel, 4);
            _os.Write(this.iRank, 5);
            _os.Write(this.iScore, 6);
            _os.Write(this.iNextScore, 7);
            _os.Write(this.iQuotaUsed, 8);
            _os.Write(this.iQuota, 9);
            _os.Write(this.lQuotaTS, 10);
            _os.Write(this.lOpenTS, 11);
            _os.Write(this.iVFlag, 12);
            _os.Write(this.sVLogo, 13, true);
            // The cast to JceStruct picks the struct overload of Write for the nested value. Tags
            // 18, 19 and 25 use the same cast.
            _os.Write((JceStruct)this.tChannelInfo, 14);
            _os.Write(this.sPresenterLogo, 15, true);
            _os.Write(this.lVExpiredTS, 16);
            _os.Write(this.iBadgeType, 17);
            _os.Write((JceStruct)this.tFaithInfo, 18);
            _os.Write((JceStruct)this.tSuperFansInfo, 19);
            _os.Write(this.iBaseQuota, 20);
            _os.Write(this.lVConsumRank, 21);
            _os.Write(this.iCustomBadgeFlag, 22);
            _os.Write(this.iAgingDays, 23);
            _os.Write(this.iDayScore, 24);
            _os.Write((JceStruct)this.tExternal, 25);
            _os.Write(this.iExtinguished, 26);
            _os.Write(this.iExtinguishDays, 27);
            _os.Write(this.iBadgeCate, 28);
            _os.Write(this.iLiveFlag, 29);
            _os.Write(this.iAutoDeductUpgrade, 30);
        }

        /// <summary>
        /// Reads tags 0 to 30 back into the properties. Every read passes the property's current
        /// value and false, so no tag is marked required, and the value Read returns overwrites the
        /// property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
            this.sPresenterNickName = _is.Read(this.sPresenterNickName, 2, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 3, false);
            this.iBadgeLevel = _is.Read(this.iBadgeLevel, 4, false);
            this.iRank = _is.Read(this.iRank, 5, false);
            this.iScore = _is.Read(this.iScore, 6, false);
            this.iNextScore = _is.Read(this.iNextScore, 7, false);
            this.iQuotaUsed = _is.Read(this.iQuotaUsed, 8, false);
            this.iQuota = _is.Read(this.iQuota, 9, false);
            this.lQuotaTS = _is.Read(this.lQuotaTS, 10, false);
            this.lOpenTS = _is.Read(this.lOpenTS, 11, false);
            this.iVFlag = _is.Read(this.iVFlag, 12, false);
            this.sVLogo = _is.Read(this.sVLogo, 13, false);
            // Nested structs go through the generic Read<T>, which is given the current instance;
            // the result is cast back to the property type. Tags 18, 19 and 25 are read the same
            // way.
            this.tChannelInfo = (PresenterChannelInfo)_is.Read<PresenterChannelInfo>(this.tChannelInfo, 14, false);
            this.sPresenterLogo = _is.Read(this.sPresenterLogo, 15, false);
            this.lVExpiredTS = _is.Read(this.lVExpiredTS, 16, false);
            this.iBadgeType = _is.Read(this.iBadgeType, 17, false);
            this.tFaithInfo = (FaithInfo)_is.Read<FaithInfo>(this.tFaithInfo, 18, false);
            // T here is the aliased SuperFansInfo, matching the type written at tag 19.
            this.tSuperFansInfo = (SuperFansInfo)_is.Read<SuperFansInfo>(this.tSuperFansInfo, 19, false);
            this.iBaseQuota = _is.Read(this.iBaseQuota, 20, false);
            this.lVConsumRank = _is.Read(this.lVConsumRank, 21, false);
            this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 22, false);
            this.iAgingDays = _is.Read(this.iAgingDays, 23, false);
            this.iDayScore = _is.Read(this.iDayScore, 24, false);
            this.tExternal = (CustomBadgeDynamicExternal)_is.Read<CustomBadgeDynamicExternal>(this.tExternal, 25, false);
            this.iExtinguished = _is.Read(this.iExtinguished, 26, false);
            this.iExtinguishDays = _is.Read(this.iExtinguishDays, 27, false);
            this.iBadgeCate = _is.Read(this.iBadgeCate, 28, false);
            this.iLiveFlag = _is.Read(this.iLiveFlag, 29, false);
            this.iAutoDeductUpgrade = _is.Read(this.iAutoDeductUpgrade, 30, false);
        }

        /// <summary>
        /// Appends a readable dump of every field to the StringBuilder, labelled with the property
        /// names and in the same order as the tags. _level is passed straight to JceDisplayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.sPresenterNickName, "sPresenterNickName");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.iBadgeLevel, "iBadgeLevel");
            _ds.Display(this.iRank, "iRank");
            _ds.Display(this.iScore, "iScore");
            _ds.Display(this.iNextScore, "iNextScore");
            _ds.Display(this.iQuotaUsed, "iQuotaUsed");
            _ds.Display(this.iQuota, "iQuota");
            _ds.Display(this.lQuotaTS, "lQuotaTS");
            _ds.Display(this.lOpenTS, "lOpenTS");
            _ds.Display(this.iVFlag, "iVFlag");
            _ds.Display(this.sVLogo, "sVLogo");
            // Nested structs use the generic Display<T>, as do tags 18, 19 and 25.
            _ds.Display<PresenterChannelInfo>(this.tChannelInfo, "tChannelInfo");
            _ds.Display(this.sPresenterLogo, "sPresenterLogo");
            _ds.Display(this.lVExpiredTS, "lVExpiredTS");
            _ds.Display(this.iBadgeType, "iBadgeType");
            _ds.Display<FaithInfo>(this.tFaithInfo, "tFaithInfo");
            _ds.Display<SuperFansInfo>(this.tSuperFansInfo, "tSuperFansInfo");
            _ds.Display(this.iBaseQuota, "iBaseQuota");
            _ds.Display(this.lVConsumRank, "lVConsumRank");
            _ds.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
            _ds.Display(this.iAgingDays, "iAgingDays");
            _ds.Display(this.iDayScore, "iDayScore");
            _ds.Display<CustomBadgeDynamicExternal>(this.tExternal, "tExternal");
            _ds.Display(this.iExtinguished, "iExtinguished");
            _ds.Display(this.iExtinguishDays, "iExtinguishDays");
            _ds.Display(this.iBadgeCate, "iBadgeCate");
            _ds.Display(this.iLiveFlag, "iLiveFlag");
            _ds.Display(this.iAutoDeductUpgrade, "iAutoDeductUpgrade");
        }
    }

}
