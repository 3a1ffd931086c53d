using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    /// <summary>
    /// Reply with the banner. lNow at tag 0 comes before the list and the banner struct, and both
    /// of those are null until set or read.
    /// </summary>
    public sealed class GetFansGroupBannerRsp : JceStruct {

        private long _lNow = (long)0;
        public long lNow {
            get {
                return _lNow;
            }
            set {
                _lNow = value;
            }
        }

        public List<UserFansScoreQuotaTimesItem> vTimesBanner {
            get;
            set;
        }

        public UserFansGroupBannerInfo tBanner {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lNow, 0);
            _os.Write(vTimesBanner, 1);
            _os.Write(tBanner, 2);
        }

        /// <summary>
        /// The casts restore the list type at tag 1 and the struct type at tag 2.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            lNow = _is.Read(lNow, 0, false);
            vTimesBanner = (List<UserFansScoreQuotaTimesItem>)_is.Read(vTimesBanner, 1, false);
            tBanner = (UserFansGroupBannerInfo)_is.Read(tBanner, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lNow, "lNow");
            _ds.Display(vTimesBanner, "vTimesBanner");
            _ds.Display(tBanner, "tBanner");
        }

    }

}
