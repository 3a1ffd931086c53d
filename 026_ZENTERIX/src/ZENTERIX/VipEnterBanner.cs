/*
 * Describes one user entry for a banner: ids, a nickname, a logo string, a location, a flag, a
 * rank, a list of CommEnterBanner items and several nested Jce structs. The nested structs are
 * noble, guard, decoration, AC entry, ride-pet, and three WeekRankInfo slots. WriteTo emits the
 * sixteen fields under tags 0 through 15, ReadFrom reads the same tags in the same order, and
 * Display appends them with the static labels. Nested structs and the list have no initializer and
 * start as null, while the scalars and strings start at 0, false or the empty string.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup;

    public sealed class VipEnterBanner : Wup.Jce.JceStruct
    {
        long _lUid = (long)0;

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

        string _sNickName = "";

        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        long _lPid = (long)0;

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// A nested struct with no initializer, so it stays null until assigned or read, and code
        /// using its members must allow for that.
        /// </summary>
        NobleInfo _tNobleInfo;

        public NobleInfo tNobleInfo
        {
            get
            {
                return _tNobleInfo;
            }
            set
            {
                _tNobleInfo = value;
            }
        }

        GuardInfo _tGuardInfo;

        public GuardInfo tGuardInfo
        {
            get
            {
                return _tGuardInfo;
            }
            set
            {
                _tGuardInfo = value;
            }
        }

        /// <summary>
        /// Three fields share the WeekRankInfo type, under tags 5, 10 and 11. On the wire they are
        /// told apart only by tag, so swapping their tag numbers would silently swap their
        /// contents.
        /// </summary>
        WeekRankInfo _tWeekRankInfo;

        public WeekRankInfo tWeekRankInfo
        {
            get
            {
                return _tWeekRankInfo;
            }
            set
            {
                _tWeekRankInfo = value;
            }
        }

        string _sLogoURL = "";

        public string sLogoURL
        {
            get
            {
                return _sLogoURL;
            }
            set
            {
                _sLogoURL = value;
            }
        }

        bool _bFromNearby = (bool)false;

        public bool bFromNearby
        {
            get
            {
                return _bFromNearby;
            }
            set
            {
                _bFromNearby = value;
            }
        }

        string _sLocation = "";

        public string sLocation
        {
            get
            {
                return _sLocation;
            }
            set
            {
                _sLocation = value;
            }
        }

        DecorationInfoRsp _tDecorationInfo;

        public DecorationInfoRsp tDecorationInfo
        {
            get
            {
                return _tDecorationInfo;
            }
            set
            {
                _tDecorationInfo = value;
            }
        }

        WeekRankInfo _tWeekHeartStirRankInfo;

        public WeekRankInfo tWeekHeartStirRankInfo
        {
            get
            {
                return _tWeekHeartStirRankInfo;
            }
            set
            {
                _tWeekHeartStirRankInfo = value;
            }
        }

        WeekRankInfo _tWeekHeartBlockRankInfo;

        public WeekRankInfo tWeekHeartBlockRankInfo
        {
            get
            {
                return _tWeekHeartBlockRankInfo;
            }
            set
            {
                _tWeekHeartBlockRankInfo = value;
            }
        }

        int _iMasterRank = (int)0;

        public int iMasterRank
        {
            get
            {
                return _iMasterRank;
            }
            set
            {
                _iMasterRank = value;
            }
        }

        ACEnterBanner _tACInfo;

        public ACEnterBanner tACInfo
        {
            get
            {
                return _tACInfo;
            }
            set
            {
                _tACInfo = value;
            }
        }

        /// <summary>
        /// Has no initializer, so it is null on a new instance until ReadFrom or a caller fills it.
        /// </summary>
        List<CommEnterBanner> _vCommEnterBanner;

        public List<CommEnterBanner> vCommEnterBanner
        {
            get
            {
                return _vCommEnterBanner;
            }
            set
            {
                _vCommEnterBanner = value;
            }
        }

        /// <summary>
        /// Serialized as a nested struct under tag 15, so its nine fields sit inside this struct's
        /// encoding rather than beside it.
        /// </summary>
        UserRidePetInfo _tRidePetInfo;

        public UserRidePetInfo tRidePetInfo
        {
            get
            {
                return _tRidePetInfo;
            }
            set
            {
                _tRidePetInfo = value;
            }
        }

        /// <summary>
        /// The order of writes follows tags 0 through 15. Each nested struct and the list are
        /// written through the same stream, so the tag numbers here must match what the peer
        /// expects for every slot.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1);
            _os.Write(lPid, 2);
            _os.Write(tNobleInfo, 3);
            _os.Write(tGuardInfo, 4);
            _os.Write(tWeekRankInfo, 5);
            _os.Write(sLogoURL, 6);
            _os.Write(bFromNearby, 7);
            _os.Write(sLocation, 8);
            _os.Write(tDecorationInfo, 9);
            _os.Write(tWeekHeartStirRankInfo, 10);
            _os.Write(tWeekHeartBlockRankInfo, 11);
            _os.Write(iMasterRank, 12);
            _os.Write(tACInfo, 13);
            _os.Write(vCommEnterBanner, 14);
            _os.Write(tRidePetInfo, 15);
        }

        /// <summary>
        /// Display pairs each field with the string stored here, so the label printed is this text,
        /// not the property name.
        /// </summary>
        static string __STRING_lUid = "Uid";
        static string __STRING_sNickName = "sNickName";
        static string __STRING_lPid = "lPid";
        static string __STRING_tNobleInfo = "tNobleInfo";
        static string __STRING_tGuardInfo = "tGuardInfo";
        static string __STRING_tWeekRankInfo = "tWeekRankInfo";
        static string __STRING_sLogoURL = "sLogoURL";
        static string __STRING_bFromNearby = "bFromNearby";
        static string __STRING_sLocation = "sLocation";
        static string __STRING_tDecorationInfo = "tDecorationInfo";
        static string __STRING_tWeekHeartStirRankInfo = "tWeekHeartStirRankInfo";
        static string __STRING_tWeekHeartBlockRankInfo = "tWeekHeartBlockRankInfo";
        static string __STRING_iMasterRank = "iMasterRank";
        static string __STRING_tACInfo = "tACInfo";
        static string __STRING_vCommEnterBanner = "vCommEnterBanner";
        static string __STRING_tRidePetInfo = "tRidePetInfo";

        /// <summary>
        /// Each read hands the current property value to the stream along with its tag and false
        /// for required. The returned object is cast to the declared type and replaces the
        /// property, including the nested struct and list slots.
        /// </summary>
        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = (long)_is.Read(lUid, 0, false);
            sNickName = (string)_is.Read(sNickName, 1, false);
            lPid = (long)_is.Read(lPid, 2, false);
            tNobleInfo = (NobleInfo)_is.Read(tNobleInfo, 3, false);
            tGuardInfo = (GuardInfo)_is.Read(tGuardInfo, 4, false);
            tWeekRankInfo = (WeekRankInfo)_is.Read(tWeekRankInfo, 5, false);
            sLogoURL = (string)_is.Read(sLogoURL, 6, false);
            bFromNearby = (bool)_is.Read(bFromNearby, 7, false);
            sLocation = (string)_is.Read(sLocation, 8, false);
            tDecorationInfo = (DecorationInfoRsp)_is.Read(tDecorationInfo, 9, false);
            tWeekHeartStirRankInfo = (WeekRankInfo)_is.Read(tWeekHeartStirRankInfo, 10, false);
            tWeekHeartBlockRankInfo = (WeekRankInfo)_is.Read(tWeekHeartBlockRankInfo, 11, false);
            iMasterRank = (int)_is.Read(iMasterRank, 12, false);
            tACInfo = (ACEnterBanner)_is.Read(tACInfo, 13, false);
            vCommEnterBanner = (List<CommEnterBanner>)_is.Read(vCommEnterBanner, 14, false);
            tRidePetInfo = (UserRidePetInfo)_is.Read(tRidePetInfo, 15, false);
        }

        /// <summary>
        /// Appends the sixteen fields in tag order, with nested structs and the list rendered
        /// through the same JceDisplayer at the given level.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, __STRING_lUid);
            _ds.Display(sNickName, __STRING_sNickName);
            _ds.Display(lPid, __STRING_lPid);
            _ds.Display(tNobleInfo, __STRING_tNobleInfo);
            _ds.Display(tGuardInfo, __STRING_tGuardInfo);
            _ds.Display(tWeekRankInfo, __STRING_tWeekRankInfo);
            _ds.Display(sLogoURL, __STRING_sLogoURL);
            _ds.Display(bFromNearby, __STRING_bFromNearby);
            _ds.Display(sLocation, __STRING_sLocation);
            _ds.Display(tDecorationInfo, __STRING_tDecorationInfo);
            _ds.Display(tWeekHeartStirRankInfo, __STRING_tWeekHeartStirRankInfo);
            _ds.Display(tWeekHeartBlockRankInfo, __STRING_tWeekHeartBlockRankInfo);
            _ds.Display(iMasterRank, __STRING_iMasterRank);
            _ds.Display(tACInfo, __STRING_tACInfo);
            _ds.Display(vCommEnterBanner, __STRING_vCommEnterBanner);
            _ds.Display(tRidePetInfo, __STRING_tRidePetInfo);
        }

    }
}
