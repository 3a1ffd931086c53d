/*
 * Data shapes for a seat-list entry, a user's abilities and a receptionist's statistics. Only the
 * seat item's ability collection assigns through the base class's Set helper; every other property
 * is a plain auto-property. Replacing the whole collection goes through Set, while items added to
 * or removed from an existing ObservableCollection raise its own collection-changed events. The
 * remaining string members have no defaults and stay null until assigned.
 */
using Zenterix.JiaoyouPage.Model;
using BelvaTra.UI;
using System.Collections.ObjectModel;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public class ParingListSeatItem : BelvaTra.UI.ViewModelBase
    {
        public long lUid          { get; set; }
        public string sName       { get; set; }
        public string sAvatarUrl  { get; set; }
        public string sTag        { get; set; }
        private ObservableCollection<AbilityInfo> _vAbilities;
        public ObservableCollection<AbilityInfo> vAbilities
        {
            get
            {
                return _vAbilities;
            }
            set
            {
                // Passes the property name and backing field to the base Set helper instead of
                // assigning the field directly.
                Set(nameof(vAbilities), ref _vAbilities, value);
            }
        }
    }

    public class AbilityInfo
    {
        public int iAbilityId { get; set; }
        public string sAbilityName { get; set; }
        public string sAbilityLogoUrl { get; set; }
        public string sUnit { get; set; }
        public string sPrice { get; set; }

        public string sAbilityBio { get; set; }        // 技能说明

        public string sAbilityUnit { get; set; }       // 技能单位
    }

    public class ReceptionistData
    {
        public int iReceptionCustomerNum  { get; set; }
        public float  iReceptionWorth      { get; set; }
        public int iReceptionOrderNum     { get; set; }
        public double dEvaluteScore       { get; set; }
        public int   iPurchaseCustomerNum { get; set; }
    }
}
