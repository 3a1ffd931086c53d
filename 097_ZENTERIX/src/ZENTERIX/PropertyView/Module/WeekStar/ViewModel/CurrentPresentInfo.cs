/*
 * Holds one gift's id, image URL, loaded bitmap and name, plus the current user's rank and amount
 * given, with each setter going through the base class Set helper.
 */
using BelvaTra.UILibrary.Helper;
using System.Windows.Media.Imaging;

namespace Zenterix.PropertyView.Module.WeekStar.ViewModel
{
    class CurrentPresentInfo : ViewModelBase
    {
        private int _iGiftId;
        /// <summary>
        /// The string fields start as empty strings, so readers see text rather than null until a
        /// caller assigns a value.
        /// </summary>
        private string _sGiftImageUrl = "";
        /// <summary>
        /// Starts null, unlike the strings; this class never fills it from sGiftImageUrl, so a
        /// caller must set it separately.
        /// </summary>
        private BitmapImage _imgPropImage;
        private string _sGiftName = "";
        private int _iRank;
        private long _lNumber;

        /// <summary>
        /// 道具id
        /// </summary>
        public int iGiftId { get => _iGiftId; set => Set(ref _iGiftId, value); }

        /// <summary>
        /// 道具图片地址
        /// </summary>
        public string sGiftImageUrl { get => _sGiftImageUrl; set => Set(ref _sGiftImageUrl, value); }

        /// <summary>
        /// 礼物图片
        /// </summary>
        public BitmapImage imgPropImage { get => _imgPropImage; set => Set(ref _imgPropImage, value); }

        /// <summary>
        /// 道具名字
        /// </summary>
        public string sGiftName { get => _sGiftName; set => Set(ref _sGiftName, value); }

        /// <summary>
        /// 我的排名
        /// </summary>
        public int iRank { get => _iRank; set => Set(ref _iRank, value); }

        /// <summary>
        /// 我的赠送数量
        /// </summary>
        public long lNumber { get => _lNumber; set => Set(ref _lNumber, value); }
    }
}
