/*
 * Carries the banner shown when a VIP enters a room, as a JCE struct of sixteen tagged fields
 * numbered 0 to 15. Seven fields are scalars with initialised backing fields. The other nine are
 * nested JCE structs or a list, held in auto-properties that start null. WriteTo emits all sixteen
 * in tag order, ReadFrom reads each back by the same tag as optional, and Display prints them by
 * name. A nested struct carries its own fields; for example, tRidePetInfo on tag 15 brings along
 * the eleven fields of UserRidePetInfo.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// 播放器界面_VIP进入房间公告发送逻辑
    /// </summary>
    public sealed class VipEnterBanner : JceStruct {
        private long _lUid							= 0L;
        private string _sNickName					= "";
        private long _lPid							= 0L;
        private string _sLogoURL					= "";
        /// <summary>
        /// Boolean on tag 7, false by default. A message without tag 7 leaves it unchanged.
        /// </summary>
        private bool _bFromNearby					= false;
        private string _sLocation					= "";
        private int _iMasterRank					= 0;

        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }

        public string sNickName {
            get {
                return _sNickName;
            }
            set {
                _sNickName = value;
            }
        }

        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }

        /// <summary>
        /// Three properties share the WeekRankInfo type, on tags 5, 10 and 11. On the wire only the
        /// tag tells them apart, so swapping two of those tags swaps which ranking ends up in which
        /// property.
        /// </summary>
        public NobleInfo tNobleInfo {
            get;
            set;
        }

        public GuardInfo tGuardInfo {
            get;
            set;
        }

        public WeekRankInfo tWeekRankInfo {
            get;
            set;
        }

        public string sLogoURL {
            get {
                return _sLogoURL;
            }
            set {
                _sLogoURL = value;
            }
        }

        public bool bFromNearby {
            get {
                return _bFromNearby;
            }
            set {
                _bFromNearby = value;
            }
        }

        public string sLocation {
            get {
                return _sLocation;
            }
            set {
                _sLocation = value;
            }
        }

        public DecorationInfoRsp tDecorationInfo {
            get;
            set;
        }

        public WeekRankInfo tWeekHeartStirRankInfo {
            get;
            set;
        }

        public WeekRankInfo tWeekHeartBlockRankInfo {
            get;
            set;
        }

        public int iMasterRank {
            get {
                return _iMasterRank;
            }
            set {
                _iMasterRank = value;
            }
        }

        public ACEnterBanner tACInfo {
            get;
            set;
        }

        public List<CommEnterBanner> vCommEnterBanner {
            get;
            set;
        }

        public UserRidePetInfo tRidePetInfo {
            get;
            set;
        }

        /// <summary>
        /// Emits tags 0 to 15 in ascending order, with scalars and nested values interleaved
        /// exactly as numbered.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(lPid, 2);
            _os.Write(tNobleInfo, 3);
            _os.Write(tGuardInfo, 4);
            _os.Write(tWeekRankInfo, 5);
            _os.Write(sLogoURL, 6, true);
            _os.Write(bFromNearby, 7);
            _os.Write(sLocation, 8, true);
            _os.Write(tDecorationInfo, 9);
            _os.Write(tWeekHeartStirRankInfo, 10);
            _os.Write(tWeekHeartBlockRankInfo, 11);
            _os.Write(iMasterRank, 12);
            _os.Write(tACInfo, 13);
            _os.Write(vCommEnterBanner, 14);
            _os.Write(tRidePetInfo, 15);
        }

        /// <summary>
        /// Each nested read passes the current property in and casts the returned object to the
        /// declared type. Every read uses required false, so a banner that carries only tags 0 to 2
        /// leaves all nested properties as they were, which is null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lUid = _is.Read(lUid,0, false);
            sNickName = _is.Read(sNickName,1, false);
            lPid = _is.Read(lPid,2, false);
            tNobleInfo = (NobleInfo)_is.Read(tNobleInfo, 3, false);
            tGuardInfo = (GuardInfo)_is.Read(tGuardInfo, 4, false);
            tWeekRankInfo = (WeekRankInfo)_is.Read(tWeekRankInfo, 5, false);
            sLogoURL = _is.Read(sLogoURL,6, false);
            bFromNearby = _is.Read(bFromNearby,7, false);
            sLocation = _is.Read(sLocation,8, false);
            tDecorationInfo = (DecorationInfoRsp)_is.Read(tDecorationInfo, 9, false);
            tWeekHeartStirRankInfo = (WeekRankInfo)_is.Read(tWeekHeartStirRankInfo, 10, false);
            tWeekHeartBlockRankInfo = (WeekRankInfo)_is.Read(tWeekHeartBlockRankInfo, 11, false);
            iMasterRank = _is.Read(iMasterRank,12, false);
            tACInfo = (ACEnterBanner)_is.Read(tACInfo, 13, false);
            vCommEnterBanner = (List<CommEnterBanner>)_is.Read(vCommEnterBanner, 14, false);
            tRidePetInfo = (UserRidePetInfo)_is.Read(tRidePetInfo, 15, false);
        }

        /// <summary>
        /// Lists all sixteen fields by name at the given indent level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(lPid, "lPid");
            _ds.Display(tNobleInfo, "tNobleInfo");
            _ds.Display(tGuardInfo, "tGuardInfo");
            _ds.Display(tWeekRankInfo, "tWeekRankInfo");
            _ds.Display(sLogoURL, "sLogoURL");
            _ds.Display(bFromNearby, "bFromNearby");
            _ds.Display(sLocation, "sLocation");
            _ds.Display(tDecorationInfo, "tDecorationInfo");
            _ds.Display(tWeekHeartStirRankInfo, "tWeekHeartStirRankInfo");
            _ds.Display(tWeekHeartBlockRankInfo, "tWeekHeartBlockRankInfo");
            _ds.Display(iMasterRank, "iMasterRank");
            _ds.Display(tACInfo, "tACInfo");
            _ds.Display(vCommEnterBanner, "vCommEnterBanner");
            _ds.Display(tRidePetInfo, "tRidePetInfo");
        }
    }
}
