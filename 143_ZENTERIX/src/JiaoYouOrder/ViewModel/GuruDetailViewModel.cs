/*
 * Selectable option items for a detail view: skills, skill levels, prices, sort orders and
 * genders. Each carries display text, a tag index, a default flag and a bIsCheck flag whose setter
 * raises change notification through ViewModelBase.Set, so bound controls follow selection
 * changes. Other properties are plain auto-properties that notify nothing, except lTagIndex on
 * PriceItem and GenderItem. SmallCheckItem holds only text, tag and type.
 */
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    internal class GuruSkillItem : ViewModelBase
    {
        public int iId { get; set; }
        public string sSkillName { get; set; } = "";
        public long lTagIndex { get; set; } = 0;

        public bool bDefault { get; set; } = false;

        /// <summary>
        /// Set stores the value in _bIsCheck and raises PropertyChanged only when the value
        /// differs.
        /// </summary>
        public bool bIsCheck {
            get { return _bIsCheck; }
            set { Set(ref _bIsCheck, value); }
        }

        private bool _bIsCheck = false;
    }

    internal class SkillLevelItem : ViewModelBase
    {
        public string sLevelName { get; set; } = "";
        public long lTagIndex { get; set; } = 0;

        public bool bDefault { get; set; } = false;

        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set { Set(ref _bIsCheck, value); }
        }

        private bool _bIsCheck = false;
    }

    internal class PriceItem : ViewModelBase
    {
        public string sPricesText { get; set; } = "";

        /// <summary>
        /// Unlike the tag index on the skill, level and sorter items, this one notifies bindings
        /// when it changes.
        /// </summary>
        public long lTagIndex {
            get { return _lTagIndex; }
            set { Set(ref _lTagIndex, value); } }

        private long _lTagIndex;

        public bool bDefault { get; set; } = false;

        /// <summary>
        /// Unsigned here and in SorterItem, while GenderItem's value is a signed int.
        /// </summary>
        public uint iValue { get; set; }

        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set { Set(ref _bIsCheck, value); }
        }

        private bool _bIsCheck = false;
    }

    internal class SorterItem : ViewModelBase
    {
        public string sSorterText { get; set; } = "";
        public long lTagIndex { get; set; } = 0;

        public bool bDefault { get; set; } = false;

        public uint iValue { get; set; }

        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set { Set(ref _bIsCheck, value); }
        }

        private bool _bIsCheck = false;
    }

    internal class GenderItem : ViewModelBase
    {
        public string sGenderText { get; set; } = "";

        public long lTagIndex
        {
            get { return _lTagIndex; }
            set { Set(ref _lTagIndex, value); }
        }
        private long _lTagIndex;

        public bool bDefault { get; set; } = false;

        public int iValue { get; set; }

        public bool bIsCheck
        {
            get { return _bIsCheck; }
            set { Set(ref _bIsCheck, value); }
        }

        private bool _bIsCheck = false;
    }

    /// <summary>
    /// Has no check state or default flag, unlike the selectable items above.
    /// </summary>
    internal class SmallCheckItem : ViewModelBase {
        public string sText { get; set; } = "";
        public long lTagIndex { get; set; } = 0;
        public SmallCheckItemType iType { get; set; }
    }
}
