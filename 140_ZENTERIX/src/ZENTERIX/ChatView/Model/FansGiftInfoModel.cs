/*
 * Bindable pair of gift offers, one original and one discounted, each with id, image URL, count
 * and price. Setters route through ViewModelBase.Set using nameof, and every field starts at 0 or
 * an empty string.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Model
{
    public class FansGiftInfoModel : ViewModelBase
    {
        public int iOriginalId
        {
            get => _iOriginalId;
            set => this.Set(nameof(iOriginalId), ref _iOriginalId, value);
        }


        public string sOriginalGiftUrl
        {
            get => _sOriginalGiftUrl;
            set => this.Set(nameof(sOriginalGiftUrl), ref _sOriginalGiftUrl, value);
        }

        public int iOriginalCount
        {
            get => _iOriginalCount;
            set => this.Set(nameof(iOriginalCount), ref _iOriginalCount, value);
        }

        public int iOriginalPrice
        {
            get => _iOriginalPrice;
            set => this.Set(nameof(iOriginalPrice), ref _iOriginalPrice, value);
        }

        /// <summary>
        /// The discount fields mirror the original ones one for one, so a view can place both
        /// offers side by side with the same layout.
        /// </summary>
        public int iDiscountId
        {
            get => _iDiscountId;
            set => this.Set(nameof(iDiscountId), ref _iDiscountId, value);
        }

        public string sDiscountGiftUrl
        {
            get => _sDiscountGiftUrl;
            set => this.Set(nameof(sDiscountGiftUrl), ref _sDiscountGiftUrl, value);
        }

        public int iDiscountCount
        {
            get => _iDiscountCount;
            set => this.Set(nameof(iDiscountCount), ref _iDiscountCount, value);
        }

        public int iDiscountPrice
        {
            get => _iDiscountPrice;
            set => this.Set(nameof(iDiscountPrice), ref _iDiscountPrice, value);
        }

        /// <summary>
        /// Zero ids and counts, with empty URLs, stand for the state before any gift data is
        /// assigned.
        /// </summary>
        int _iOriginalId = 0;
        string _sOriginalGiftUrl = "";
        int _iOriginalCount = 0;
        int _iOriginalPrice = 0;
        int _iDiscountId = 0;
        string _sDiscountGiftUrl = "";
        int _iDiscountCount = 0;
        int _iDiscountPrice = 0;
    }
}
