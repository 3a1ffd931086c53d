/*
 * Small bindable items that populate picker lists: skill, level, price, sort order and gender
 * options, plus a card wrapper. Each option carries a tag index, display text, a default flag and
 * a check state. The check state raises change notifications through Set, so bound views update
 * when the selection changes. The price, sort and gender options also carry a numeric value.
 */
using ZENTERIX;

using BelvaTra.UILibrary.Helper;
using BelvaTra.Log;
using Zenterix.JiaoYou.JiaoYouOrder.Model;
using Wup;
using BelvaTra.Net;
using BelvaTra.Dispatcher;
using Newtonsoft.Json;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    public class GuruSkillItem : ViewModelBase
    {
        private bool _bIsCheck;
        public long lTagIndex { get; set; }
        public string sSkillName { get; set; } = "";
        public int iId { get; set; }
        /// <summary>
        /// Plain auto-properties like this one raise no notification, so changing them after
        /// binding doesn't refresh the view.
        /// </summary>
        public bool bDefault { get; set; }
        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set
            {
                Set<bool>(nameof(bIsCheck), ref _bIsCheck, value);
            }
        }
    }

    public class SkillLevelItem : ViewModelBase
    {
        private bool _bIsCheck;
        public long lTagIndex { get; set; }
        public string sLevelName { get; set; } = "";
        public bool bDefault { get; set; }
        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set
            {
                Set<bool>(nameof(bIsCheck), ref _bIsCheck, value);
            }
        }
    }

    public class PriceItem : ViewModelBase
    {

        private long _lTagIndex;
        /// <summary>
        /// Unlike the skill, level and sort items, the price item's tag index notifies bound views
        /// when it changes.
        /// </summary>
        public long lTagIndex { get { return _lTagIndex; }
            set { Set<long>(nameof(lTagIndex), ref _lTagIndex, value); }
        }
        public string sPricesText { get; set; } = "";
        public bool bDefault { get; set; }
        /// <summary>
        /// Unsigned here and in SorterItem, while GenderItem's value is a signed int.
        /// </summary>
        public uint iValue { get; set; }
        private bool _bIsCheck;

        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set
            {
                Set<bool>(nameof(bIsCheck), ref _bIsCheck, value);
            }
        }
    }

    public class SorterItem : ViewModelBase
    {
        private bool _bIsCheck;
        public long lTagIndex { get; set; }
        public string sSorterText { get; set; } = "";
        public bool bDefault { get; set; }
        public uint iValue { get; set; }
        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set
            {
                Set<bool>(nameof(bIsCheck), ref _bIsCheck, value);
            }
        }

    }

    public class GenderItem : ViewModelBase
    {

        private long _lTagIndex;
        public long lTagIndex
        {
            get { return _lTagIndex; }
            set { Set<long>(nameof(lTagIndex), ref _lTagIndex, value); }
        }
        public string sGenderText { get; set; } = "";
        public bool bDefault { get; set; }
        public int iValue { get; set; }
        private bool _bIsCheck;

        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set
            {
                Set<bool>(nameof(bIsCheck), ref _bIsCheck, value);
            }
        }
    }

    /// <summary>
    /// Pairs a master list entry with its position. Neither property notifies, so a change needs a
    /// new item to reach the view.
    /// </summary>
    public class GuruCardItem : ViewModelBase
    {
        public MasterListItem data { get; set; }
        public int iIndex { get; set; }
    }
}
