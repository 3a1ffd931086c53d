/*
 * Bindable entry for one service list item, holding a selected flag, a title, a description, a
 * title tag, a tag list, and original and discounted prices with a discount flag. Each of these is
 * written through the base class's Set helper with its own property name. iSkillId, sServiceId,
 * iIndex and iItemHeight are plain members that are written without that helper.
 */
using BelvaTra.UI;
using System.Collections.Generic;
using System.Windows;
using Window = System.Windows.Window;

namespace Zenterix.ChatView.Module.GameHall.Model
{
    public class AccompanyServiceInfo : ViewModelBase
    {
        public long iSkillId;
        public string sServiceId = "";
        public int iIndex = 0;
	    /// <summary>
	    /// Defaults to 89, and unlike the bound properties below, its setter does not go through
	    /// Set.
	    /// </summary>
	    public int iItemHeight { get; set; } = 89;
		private bool _bSelected;

		public bool bSelected
		{
			set => Set(nameof(bSelected), ref _bSelected, value);
			get => _bSelected;
		}
		private string _sTitile = "";
	    public string sTitile
	    {
		    set => Set(nameof(sTitile), ref _sTitile, value);
		    get => _sTitile;
	    }
		private string _sDesc = "";
	    public string sDesc
	    {
		    set => Set(nameof(sDesc), ref _sDesc, value);
		    get => _sDesc;
	    }

	    private ZENTERIX.ACServiceListTag _tTitileTag;
		public ZENTERIX.ACServiceListTag tTitileTag
		{
			set => Set(nameof(tTitileTag), ref _tTitileTag, value);
			get => _tTitileTag;
		}

		private List<ZENTERIX.ACServiceListTag> _vTags;
	    public List<ZENTERIX.ACServiceListTag> vTags
	    {
		    set => Set(nameof(vTags), ref _vTags, value);
		    get => _vTags;
	    }
		/// <summary>
		/// bHasDiscount is stored on its own and is not derived from the two prices anywhere in
		/// this class.
		/// </summary>
		private int _iOriginalPrice = 0; //原价
		private int _iDiscountPrice = 0; //现价
		private bool _bHasDiscount = false; //是否有优惠
		public int iOriginalPrice
		{
			set => Set(nameof(iOriginalPrice), ref _iOriginalPrice, value);
			get => _iOriginalPrice;
		}
		public int iDiscountPrice
		{
			set => Set(nameof(iDiscountPrice), ref _iDiscountPrice, value);
			get => _iDiscountPrice;
		}
		public bool bHasDiscount
		{
			set => Set(nameof(bHasDiscount), ref _bHasDiscount, value);
			get => _bHasDiscount;
		}
	}
}
