/*
 * Holds one gift entry for display: rank, id, star type, special reward, name and image. Each
 * setter hands the base class's Set the property's own name and the backing field.
 */
using System.Windows.Media.Imaging;
using BelvaTra.UILibrary.Helper;
using System.Runtime.CompilerServices;

namespace Zenterix.PropertyView.Module.WeekStar.ViewModel
{
    class GiftInfo : ViewModelBase
    {
        /// <summary>
        /// Defaults to -1 rather than 0, unlike the other numbers, so a rank that was never
        /// assigned differs from any rank of zero or above.
        /// </summary>
        int _iRank = -1;
        int _iGiftId = 0;
        int _iStarType = 0;
        int _iSpecialReward = 0;
        string _sGiftName = "";
        BitmapImage _imgPropImage = null;

        public int iRank { get { return _iRank; } set { base.Set("iRank", ref _iRank, value); } }
        public int iGiftId { get { return _iGiftId; } set { base.Set("iGiftId", ref _iGiftId, value); } }
        public int iStarType { get { return _iStarType; } set { base.Set("iStarType", ref _iStarType, value); } }
        public int iSpecialReward { get { return _iSpecialReward; } set { base.Set("iSpecialReward", ref _iSpecialReward, value); } }
        public string sGiftName { get { return _sGiftName; } set { base.Set("sGiftName", ref _sGiftName, value); } }
        public BitmapImage imgPropImage { get { return _imgPropImage; } set { base.Set("imgPropImage", ref _imgPropImage, value); } }
    }
}
