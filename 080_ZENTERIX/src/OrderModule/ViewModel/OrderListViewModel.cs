/*
 * Defines several selectable list-entry types that each carry a check flag and, except the card, a
 * tag index, plus a card type that wraps a MasterListItem with a position and image URLs. Every
 * type derives from ViewModelBase. Properties shaped as a backing field plus a setter write
 * through the base Set helper with their own name. The remaining properties are plain
 * auto-properties that bypass Set. String properties with an initializer start as empty strings,
 * so they read as non-null until something assigns null.
 */
using BelvaTra;
using BelvaTra.UI;
using System.Windows;
using System.Web;
using ZENTERIX;

namespace Zenterix.OrderModule.ViewModel
{
    public class GuruSkillItem:ViewModelBase
    {
        public int                                                                  iId { get; set; }
        public string                                                       sSkillName { get; set; } = "";
        private bool                                                             _bIsCheck;

        public long                                                             lTagIndex { get; set; }
        public bool                                                               bDefault { get; set; }
        /// <summary>
        /// In this class only the check flag goes through Set; writes to iId, sSkillName, lTagIndex
        /// or bDefault skip the base helper.
        /// </summary>
        public bool bIsCheck { get => _bIsCheck; set => Set(nameof(bIsCheck), ref _bIsCheck, value); }
    }

    public class SkillLevelItem : ViewModelBase
    {
        public string                                                       sLevelName { get; set; } = "";
        private bool                                                             _bIsCheck;

        public long                                                             lTagIndex { get; set; }
        public bool                                                               bDefault { get; set; }
        /// <summary>
        /// As in GuruSkillItem, the check flag is the only property here routed through Set.
        /// </summary>
        public bool bIsCheck { get => _bIsCheck; set => Set(nameof(bIsCheck), ref _bIsCheck, value); }
    }

    public class PriceItem : ViewModelBase 
    {
        public string sPricesText { get; set; } = "";
        private long _lTagIndex;
        private bool _bIsCheck;

        /// <summary>
        /// Unlike in GuruSkillItem and SkillLevelItem, the tag index here also writes through Set,
        /// while sPricesText stays a plain property.
        /// </summary>
        public long lTagIndex { get => _lTagIndex; set => Set(nameof(lTagIndex), ref _lTagIndex, value); }
        public bool bIsCheck { get => _bIsCheck; set => Set(nameof(bIsCheck), ref _bIsCheck, value); }
    }

    public class SorterItem : ViewModelBase
    {
        public long                                                             lTagIndex { get; set; }
        /// <summary>
        /// Unsigned, so it cannot hold negative values; GenderItem uses a signed int for its
        /// iValue.
        /// </summary>
        public uint                                                                  iValue { get; set; }
        public string                                                      sSorterText { get; set; } = "";
        private bool                                                             _bIsCheck;

        public bool bIsCheck { get => _bIsCheck; set => Set(nameof(bIsCheck), ref _bIsCheck, value); }
    }

    public class GenderItem : ViewModelBase
    {
        public string                                                      sGenderText { get; set; } = "";
        private long                                                            _lTagIndex;
        public int                                                                   iValue { get; set; }
        private bool                                                             _bIsCheck;

        public long lTagIndex { get => _lTagIndex; set => Set(nameof(lTagIndex), ref _lTagIndex, value); }
        public bool bIsCheck { get => _bIsCheck; set => Set(nameof(bIsCheck), ref _bIsCheck, value); }
    }

    public class GuruCardItem : ViewModelBase
    {
        /// <summary>
        /// No initializer and not routed through Set, so it stays null until assigned.
        /// </summary>
        public MasterListItem                                               data { get; set; }
        public int                                                                   iIndex { get; set; }
        public string                                                       sAvatarUrl { get; set; } = "";
        /// <summary>
        /// No initializer, so this starts as null, unlike sAvatarUrl, which starts as an empty
        /// string.
        /// </summary>
        private string                                               _sDecorationUrl;

        public string sDecorationUrl { get => _sDecorationUrl; set => Set(nameof(sDecorationUrl), ref _sDecorationUrl, value); }
    }
}
