/*
 * Holds view-model state for one accompany order and for one master's skill card, filled from
 * ZENTERIX packets. GuruOrder copies the order id, status and both party uids from an ACOrderInfo.
 * It then picks the other party's uid, avatar and nickname by comparing those uids with the
 * caller's own uid, and counts each update that matches. GuruSkillInfo turns skill detail and
 * discount data into display strings, integer-dividing price fields by 100. Its price texts are
 * rebuilt from iSkillPrice and sSkillUnit, so they reflect whichever of the two was assigned last.
 */
using BelvaTra.UI;
using System;

namespace Zenterix.OrderModule
{
    /// <summary>
    /// One order as seen from the local user; UpdateData can be called again with a newer packet to
    /// refresh it in place.
    /// </summary>
    public class GuruOrder : ViewModelBase
    {
        /// <summary>
        /// These four fields are overwritten on every UpdateData call, including a call that then
        /// fails to match the own uid.
        /// </summary>
        public string sOrderId = "";
        public int iOrderState;
        public long lMTUid;
        public long lCTUid;
        /// <summary>
        /// Local wall-clock time of construction in yyyy-MM-dd HH:mm:ss form; UpdateData never
        /// changes it.
        /// </summary>
        public string sReceiveTime = "";
        private string _sAvatar = "pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";
        public string sAvatar
        {
            get
            {
                return _sAvatar;
            }
            set
            {
                // Only the empty string falls back to the bundled placeholder image; any other
                // value, null included, is stored as given.
                string sTmp = "pack://application:,,,/Zenterix.OrderModule;Component/Resources/empty_img.png";
                if (value != "")
                {
                    sTmp = value;
                }
                Set(nameof(sAvatar), ref _sAvatar, sTmp);
            }
        }

        private string _sTargetNick = "";
        public string sTargetNick
        {
            get
            {
                return _sTargetNick;
            }
            set
            {
                Set(nameof(sTargetNick), ref _sTargetNick, value);
            }
        }

        private string _sServerToast = "";
        public string sServerToast
        {
            get
            {
                return _sServerToast;
            }
            set
            {
                Set(nameof(sServerToast), ref _sServerToast, value);
            }
        }

        public long lTargetUid = 0;                 // 订单相对方的uid

        /// <summary>
        /// Counts UpdateData calls that matched the own uid, so it is 1 right after construction
        /// when the constructor's call matched.
        /// </summary>
        private int _iStatusCount = 0;
        public int iStatusCount
        {
            get
            {
                return _iStatusCount;
            }
            set
            {
                Set(nameof(iStatusCount), ref _iStatusCount, value);
            }
        }

        public GuruOrder(ZENTERIX.ACOrderInfo pack, long lSelfUid)
        {
            sReceiveTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // All packet copying is delegated to UpdateData, so a new order follows the same
            // matching and counting rules as a refresh.
            UpdateData(pack, lSelfUid);
        }

        /// <summary>
        /// lUid is the local user's uid. The first four fields are copied before any check; the
        /// counterpart fields, the counter and the toast change only when lUid equals one of the
        /// two party uids.
        /// </summary>
        public void UpdateData(ZENTERIX.ACOrderInfo pack, long lUid)
        {
            sOrderId = pack.tOrderBase.sId;
            iOrderState = pack.tOrderBase.iStatus;
            lMTUid = pack.tMTInfo.lUid;
            lCTUid = pack.tCTInfo.lUid;
            // When both party uids equal lUid, this first branch wins and the counterpart data is
            // read from tCTInfo.
            if (lMTUid == lUid)
            {
                lTargetUid = pack.tCTInfo.lUid;
                sAvatar = pack.tCTInfo.sAvatarUrl;
                sTargetNick = pack.tCTInfo.sNickName;
            }
            else if (lCTUid == lUid)
            {
                lTargetUid = pack.tMTInfo.lUid;
                sAvatar = pack.tMTInfo.sAvatarUrl;
                sTargetNick = pack.tMTInfo.sNickName;
            }
            else
            { 
                // No match: the method logs and returns early, leaving avatar, nickname,
                // lTargetUid, iStatusCount and sServerToast at their previous values even though
                // the order id, state and uids were already replaced.
                BelvaTra.Log.LogUtils.Log("OrderModule", $"GuruOrder:Error lUid={lUid}, lMTUid={lMTUid}, lCTUid={lCTUid}, sOrderId={sOrderId}");
                return;
            }
            iStatusCount++;
            sServerToast = pack.sToast;
        }

        /// <summary>
        /// Both checks compare against the uids stored by the latest UpdateData, whether or not
        /// that call matched the own uid.
        /// </summary>
        public bool bIsMaster(long lId) => lId == lMTUid;
        public bool bIsCustomer(long lId) => lId == lCTUid;
    }

    /// <summary>
    /// Display model for one skill of a master: order count, level, logo, and price texts that
    /// combine iSkillPrice, sSkillUnit and the discount held in tDisc.
    /// </summary>
    public class GuruSkillInfo : ViewModelBase
    {
        private string _sSkillName = "";

        private string _sSkillLevelName = "";

        private int _iOrderCount = 0;

        private int _iSkillPrice = 0;
        private string _sSkillPriceText = "";//服务技能价格，如15币/局
        private string _sSkillUnit = "局";
        private string _SrcPriceText = "";//折扣原价，如50币/局
        private string _CountInfoText = "";//优惠信息，如10折、首单15币

        private string _sSkillLogo = "pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/SkillIcoDefault.png";
        /// <summary>
        /// Starts as an empty discount object so the sSkillUnit setter can read iType; the
        /// constructor and GenDiscountsPrice replace it only with non-null data.
        /// </summary>
        public ZENTERIX.ACDiscountsPriceInfo tDisc { get; set; } = new ZENTERIX.ACDiscountsPriceInfo();   //折扣信息

        public string sSkillName
        {
            get
            {
                return _sSkillName;
            }
            set
            {
                Set(nameof(sSkillName), ref _sSkillName, value);
            }
        }

        public string sSkillLevelName
        {
            get
            {
                return _sSkillLevelName;
            }
            set
            {
                Set(nameof(sSkillLevelName), ref _sSkillLevelName, value);
            }
        }

        public int iOrderCount
        {
            get
            {
                return _iOrderCount;
            }
            set
            {
                Set(nameof(iOrderCount), ref _iOrderCount, value);
            }
        }

        /// <summary>
        /// Computed on every read from iOrderCount, e.g. 3 yields 已接单3次; it has no backing field or
        /// Set call of its own.
        /// </summary>
        public string sOrderCountText
        {
            get
            {
                return "已接单" + iOrderCount.ToString() + "次";
            }
        }

        public int iSkillPrice
        {
            get
            {
                return _iSkillPrice;
            }
            set
            {
                Set(nameof(iSkillPrice), ref _iSkillPrice, value);
            }
        }

        public string sSkillPriceText
        {
            get
            {
                return _sSkillPriceText;
            }
            set
            {
                Set(nameof(sSkillPriceText), ref _sSkillPriceText, value);
            }
        }
        public string sSkillUnit
        {
            get
            {
                return _sSkillUnit;
            }
            set
            {
                Set(nameof(sSkillUnit), ref _sSkillUnit, value);
                // Runs after every unit assignment, so the price text uses the current
                // iSkillPrice, e.g. 15 with unit 局 gives 15币/局.
                sSkillPriceText = string.Format("{0}币/{1}", iSkillPrice, sSkillUnit);
                // The ?. guards against tDisc set to null through its public setter; only type 1
                // rebuilds the original-price text, and other types leave SrcPriceText as it was.
                if (tDisc?.iType == 1)
                {
                    SrcPriceText = string.Format("{0}币/{1}", tDisc.iSrcPrice / 100, sSkillUnit);
                }
            }
        }
        public string SrcPriceText
        {
            get
            {
                return _SrcPriceText;
            }
            set
            {
                Set(nameof(SrcPriceText), ref _SrcPriceText, value);
            }
        }

        public string CountInfoText
        {
            get
            {
                return _CountInfoText;
            }
            set
            {
                Set(nameof(CountInfoText), ref _CountInfoText, value);
            }
        }

        public string sSkillLogo
        {
            get
            {
                return _sSkillLogo;
            }
            set
            {
                var tmp = "pack://application:,,,/Zenterix.OrderModule;Component/Resources/guru/SkillIcoDefault.png";
                // Same rule as GuruOrder.sAvatar: only the empty string falls back to the default
                // skill icon.
                if(value != "")
                {
                    tmp = value;
                }
                Set(nameof(sSkillLogo), ref _sSkillLogo, tmp);
            }
        }

        public int iSkillId { get; set; } = 0;      // 技能id

        public long lMTUid { get; set; } = 0;        // 师傅uid

        public ZENTERIX.ACOrderSource iSrcType { get; set; }        // 订单来源

        public long lPid { get; set; } = 0;


        /// <summary>
        /// A null detail leaves every default in place. tStat is applied before tBase, so the texts
        /// built in the tStat block use the default unit 局 until the sSkillUnit assignment below
        /// rebuilds them with the real unit.
        /// </summary>
        public GuruSkillInfo(ZENTERIX.AccompanyMasterSkillDetail d)
        {
            if (d == null) return;

            if( d.tStat != null )
            {
                iOrderCount = d.tStat.iOrderCount;
                // Integer division drops the remainder: an iPrice of 1550 becomes 15.
                iSkillPrice = d.tStat.iPrice / 100;
                sSkillLevelName = d.tStat.sLevel;
                lMTUid = d.tStat.lMasterUid;

                var dis = d.tStat.tDiscountsInfo;
                if(dis != null)
                {
                    tDisc = dis;
                    string tmpCountInfoText = "";
                    if (dis.iType == 1)          //type：1折扣 2首单
                    {
                        // A type 1 discount replaces the list price with the discounted one, e.g.
                        // iDiscountPrice 1200 gives 12; the label divides iDiscount by 10, so 85
                        // yields 8折.
                        iSkillPrice = dis.iDiscountPrice / 100;
                        tmpCountInfoText = string.Format("{0}折", dis.iDiscount / 10);
                    }
                    else if (dis.iType == 2)
                    {
                        // Type 2 keeps iSkillPrice and only labels the offer, e.g. iDiscount 1500
                        // gives 首单15币.
                        tmpCountInfoText = string.Format("首单{0}币", dis.iDiscount / 100);
                    }
                    // Any other iType still gets a price text, but CountInfoText and SrcPriceText
                    // are set to empty strings.
                    sSkillPriceText = string.Format("{0}币/{1}", iSkillPrice, sSkillUnit);
                    SrcPriceText = (dis.iType == 1)? string.Format("{0}币/{1}", dis.iSrcPrice / 100, sSkillUnit) : "";
                    CountInfoText = tmpCountInfoText;
                }
            }
            if(d.tBase != null)
            {
                sSkillLogo = d.tBase.sIcon;
                sSkillName = d.tBase.sName;
                sSkillUnit = d.tBase.sUnit;
                iSkillId = d.tBase.iId;
            }
        }
        /// <summary>
        /// Applies a discount after construction; a null info changes nothing. With _iDisType of
        /// zero or less, iSkillPrice is untouched and CountInfoText is cleared, yet SrcPriceText is
        /// still filled when info is type 1.
        /// </summary>
        public void GenDiscountsPrice(ZENTERIX.ACDiscountsPriceInfo info, int _iDisType)
        {
            if (info == null) return;

            tDisc = info;
            string tmpCountInfoText = "";
            if (_iDisType > 0)
            {
                if (info.iType == 1)          //type：1折扣 2首单
                {
                    // Nothing here restores an undiscounted price, so when this branch is skipped
                    // iSkillPrice keeps whatever value earlier calls left.
                    iSkillPrice = info.iDiscountPrice / 100;
                    tmpCountInfoText = string.Format("{0}折", info.iDiscount / 10);
                }
                else if (info.iType == 2)
                {
                    tmpCountInfoText = string.Format("首单{0}币", info.iDiscount / 100);
                }
            }
            sSkillPriceText = string.Format("{0}币/{1}", iSkillPrice, sSkillUnit);
            SrcPriceText = (info.iType == 1) ? string.Format("{0}币/{1}", info.iSrcPrice / 100, sSkillUnit) : "";
            CountInfoText = tmpCountInfoText;
        }
    }

}
