/*
 * Wraps one skill of a listed companion for UI binding. The constructor copies fields from an
 * AccompanyMasterSkillDetail, and each bindable setter goes through ViewModelBase.Set so the
 * change is announced by property name. Two read-only texts are rebuilt on every read: one from
 * the order count, and one from the price and unit.
 */
using BelvaTra.UILibrary.Helper;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Zenterix.JiaoYou.JiaoYouOrder.Model
{
    public class GuruSkillInfo : ViewModelBase
    {
        public string sSkillName
        {
            get => _sSkillName;
            set => this.Set("sSkillName", ref _sSkillName, value);
        }
        public string sSkillLevelName
        {
            get => _sSkillLevelName;
            set => this.Set("sSkillLevelName", ref _sSkillLevelName, value);
        }
        public int iOrderCount
        {
            get => _iOrderCount;
            set => this.Set("iOrderCount", ref _iOrderCount, value);
        }
        public string sOrderCountText
        {
            // Computed on each read; for example, an iOrderCount of 5 gives "已接单5次".
            get => "已接单" + iOrderCount.ToString() + "次";
        }
        public int iSkillPrice
        {
            get => _iSkillPrice;
            set => this.Set("iSkillPrice", ref _iSkillPrice, value);
        }
        public string sSkillPriceText
        {
            get => iSkillPrice.ToString() + "币/" + _sSkillUnit;
        }
        public string sSkillUnit
        {
            get => _sSkillUnit;
            set
            {
                // The price text is built from the unit, so a change notification for it is raised
                // after the unit is stored.
                this.Set("sSkillUnit", ref _sSkillUnit, value);
                this.RaisePropertyChanged("sSkillPriceText");
            }
        }
        public string sSkillLogo
        {
            get => _sSkillLogo;
            set
            {
                string defaultUrl = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/SkillIcoDefault.png";
                // Only an empty string falls back to the bundled default icon; null is not equal
                // to "" and is stored as it is.
                if (value != "")
                {
                    defaultUrl = value;
                }
                this.Set("sSkillLogo", ref _sSkillLogo, defaultUrl);
            }
        }
        public int iSkillId { get; set; }
        public long lMTUid { get; set; }
        /// <summary>
        /// iSrcType and lPid are not set by the constructor and keep their default values until
        /// assigned.
        /// </summary>
        public ACOrderSource iSrcType { get; set; }
        public long lPid { get; set; }




        int _iOrderCount;
        int _iSkillPrice;
        string _sSkillName = "";
        string _sSkillLevelName = "";
        string _sSkillUnit = "局";
        string _sSkillLogo = "pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/guru/SkillIcoDefault.png";

        public GuruSkillInfo(AccompanyMasterSkillDetail detail) 
        {
            iOrderCount = detail.tStat.iOrderCount;
            // The raw price is divided by 100 with integer division and the remainder is dropped,
            // so 1250 becomes 12 and, with the default unit, the price text reads "12币/局".
            iSkillPrice = detail.tStat.iPrice / 100;
            sSkillLevelName = detail.tStat.sLevel;
            sSkillLogo = detail.tBase.sIcon;
            sSkillName = detail.tBase.sName;
            sSkillUnit = detail.tBase.sUnit;
            iSkillId = detail.tBase.iId;
            lMTUid = detail.tStat.lMasterUid;
        }
    }
}
