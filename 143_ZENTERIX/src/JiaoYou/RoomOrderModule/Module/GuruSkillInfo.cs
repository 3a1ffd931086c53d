/*
 * Wraps one skill of a master as a bindable item built from a skill detail record. The constructor
 * copies stats and base info into notifying properties, and two read-only text properties compose
 * display strings from them. A trailing group of ids is kept in plain auto-properties.
 */
extern alias order;
using GalaSoft.MvvmLight;
using ACOrderSource = order::ZENTERIX.ACOrderSource;
using AccompanyMasterSkillDetail = order::ZENTERIX.AccompanyMasterSkillDetail;

namespace Zenterix.JiaoYou.RoomOrderModule.Module
{
    public class GuruSkillInfo : ViewModelBase
    {
        public string sSkillName
        {
            get { return _sSkillName; }
            set { Set<string>("sSkillName", ref _sSkillName, value); }
        }

        public string sSkillLevelName
        {
            get { return _sSkillLevelName; }
            set { Set<string>("sSkillLevelName", ref _sSkillLevelName, value); }
        }

        public int iOrderCount
        {
            get { return _iOrderCount; }
            set { Set<int>("iOrderCount", ref _iOrderCount, value); }
        }

        public string sOrderCountText 
        {
            get 
            {
                return "已接单" + iOrderCount + "次";
            }
        }

        public int iSkillPrice
        {
            get { return _iSkillPrice; }
            set
            {
                Set<int>("iSkillPrice", ref _iSkillPrice, value);
            }
        }

        public string sSkillPriceText 
        {
            // Reads the unit field directly, so a price of 15 with unit 局 gives 15币/局.
            get { return iSkillPrice + "币/" + _sSkillUnit; }
        }

        public string sSkillUnit
        {
            get { return _sSkillUnit; }

            set
            {
                Set<string>("sSkillUnit", ref _sSkillUnit, value);
                // Needed because sSkillPriceText is computed and would otherwise not refresh when
                // the unit changes.
                RaisePropertyChanged("sSkillPriceText");
            }
        }

        public string sSkillLogo
        {
            get { return _sSkillLogo; }
            set
            {
                string val = @"pack://application:,,,/Zenterix.JiaoYouOrder;Component/Resources/guru/SkillIcoDefault.png";
                // Only an exact empty string falls back to the default skill icon; null passes
                // through.
                if (value != "")
                {
                    val = value;
                }
                Set<string>("sSkillLogo", ref _sSkillLogo, val);
            }
        }

        string _sSkillName = "";
        string _sSkillLevelName = "";
        int    _iOrderCount;
        int    _iSkillPrice;
        string _sSkillUnit = "局";
        string _sSkillLogo = @"pack://application:,,,/Zenterix.JiaoYouOrder;Component/Resources/guru/SkillIcoDefault.png";


        //获取详情专用字段
        public int iSkillId
        {
            get;
            set;
        }

        public long lMTUid
        {
            get;
            set;
        }

        public ACOrderSource iSrcType
        {
            get;
            set;
        }

        public long lPid
        {
            get;
            set;
        }

        public GuruSkillInfo(AccompanyMasterSkillDetail d)
        {
            iOrderCount     = d.tStat.iOrderCount;
            // Integer division drops the remainder, so an iPrice of 1550 becomes 15.
            iSkillPrice     = d.tStat.iPrice / 100;
            sSkillLevelName = d.tStat.sLevel;

            sSkillLogo      = d.tBase.sIcon;
            sSkillName      = d.tBase.sName;
            // Assigned after the price, so the price text change raised by the unit setter already
            // sees the new price.
            sSkillUnit      = d.tBase.sUnit;

            // These go into auto-properties that raise no change notification.
            iSkillId        = d.tBase.iId;
            lMTUid          = d.tStat.lMasterUid;
        }
    }
}
