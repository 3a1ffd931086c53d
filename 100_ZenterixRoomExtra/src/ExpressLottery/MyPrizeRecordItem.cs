/*
 * Holds one of the user's own box openings as bindable properties: box type, box count, timestamp
 * and the gifts received as a collection of GiftInfoItem.
 */
using System.Collections.ObjectModel;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.ExpressLottery
{
    class MyPrizeRecordItem: ViewModelBase
    {
        private int _iGiftBoxType;
        private int _iGiftBoxCount;
        private long _iTimeStamp;
        /// <summary>
        /// The gift list starts as an empty collection, so a binding sees no items rather than null
        /// until a setter replaces it.
        /// </summary>
        private ObservableCollection<GiftInfoItem> _vGiftItemList = new ObservableCollection<GiftInfoItem>(); 

        public int iGiftBoxType
        {
            get { return _iGiftBoxType; }
            set { base.Set("iGiftBoxType", ref _iGiftBoxType, value); }
        }

        public int iGiftBoxCount
        {
            get { return _iGiftBoxCount; }
            set { base.Set("iGiftBoxCount", ref _iGiftBoxCount, value); }
        }

        public long iTimeStamp
        {
            get { return _iTimeStamp; }
            set { base.Set("iTimeStamp", ref _iTimeStamp, value); }
        }

        public ObservableCollection<GiftInfoItem> vGiftItemList
        {
            get { return _vGiftItemList; }
            // Assigning replaces the whole collection through Set. Adding to the existing
            // collection leaves this property's value unchanged.
            set { base.Set("vGiftItemList", ref _vGiftItemList, value); }
        }
    }
}
