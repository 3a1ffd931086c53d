/*
 * Bindable data for one recommended master card: visibility, avatar, nickname, game icon, skill
 * level, customer count, and original and discounted prices with a discount flag. Each of these is
 * written through the base Set helper with its own name.
 */
using BelvaTra.UI;
using System.Windows;
using Window = System.Windows.Window;

namespace Zenterix.ChatView.Module.GameHall.Model
{
    public class RecommendMasterInfo : ViewModelBase
    {
	    /// <summary>
	    /// lMasterUid and iSkillId are plain fields, and RecommendMasterItem puts both into the
	    /// order page link and the click report.
	    /// </summary>
	    public long lMasterUid;
	    public int iSkillId;
	    private bool _bShow;
		public bool bShow
	    {
		    set => Set(nameof(bShow), ref _bShow, value);
		    get => _bShow;
	    }
	    private string _sAvatar = "";
	    public string sAvatar
	    {
		    set => Set(nameof(sAvatar), ref _sAvatar, value);
		    get => _sAvatar;
	    }
	    private string _sNick = "";
	    public string sNick
	    {
		    set => Set(nameof(sNick), ref _sNick, value);
		    get => _sNick;
	    }

	    private string _sGameIcon = "";
	    public string sGameIcon
	    {
		    set => Set(nameof(sGameIcon), ref _sGameIcon, value);
		    get => _sGameIcon;
	    }

	    private string _sSkillLevel = "";
	    public string sSkillLevel
	    {
		    set => Set(nameof(sSkillLevel), ref _sSkillLevel, value);
		    get => _sSkillLevel;
	    }
		private int _iCustomerCount = 0; //接单量
	    public int iCustomerCount
	    {
		    set => Set(nameof(iCustomerCount), ref _iCustomerCount, value);
		    get => _iCustomerCount;
	    }

		private long _lOriginalPrice = 0; //原价
		private long _lDiscountPrice = 0; //现价
		private bool _bHasDiscount = false; //是否有优惠
		public long lOriginalPrice
		{
			set => Set(nameof(lOriginalPrice), ref _lOriginalPrice, value);
			get => _lOriginalPrice;
		}
		/// <summary>
		/// RecommendMasterItem reports this value, not lOriginalPrice, as the order price.
		/// </summary>
		public long lDiscountPrice
		{
			set => Set(nameof(lDiscountPrice), ref _lDiscountPrice, value);
			get => _lDiscountPrice;
		}
		public bool bHasDiscount
		{
			set => Set(nameof(bHasDiscount), ref _bHasDiscount, value);
			get => _bHasDiscount;
		}
    }
}
