/*
 * Defines GiftInfoItem, a bindable item type and count pair, and ExpressBoxWaitItem, which groups
 * a list of such gifts with two counters.
 */
using System.Collections.Generic;
using BelvaTra.UILibrary.Helper;
using BelvaTra.UILibrary.UI;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomExtra.ExpressLottery
{
    public class GiftInfoItem : ViewModelBase
    {
        private int _iItemType;
        private int _iItemCount;

        public int iItemType
        {
            get { return _iItemType; }
            set { base.Set("iItemType", ref _iItemType, value); }
        }

        public int iItemCount
        {
            get { return _iItemCount; }
            set { base.Set("iItemCount", ref _iItemCount, value); }
        }
    }

    public class ExpressBoxWaitItem : ViewModelBase
    {
        /// <summary>
        /// These three members are plain public fields with no Set call, unlike the properties of
        /// GiftInfoItem.
        /// </summary>
        public List<GiftInfoItem> giftList;
        public int iShakeAmout;
        public int iLeftBoxOpen;
    }
}
