/*
 * Holds one prize row for display as bindable properties: the item type, its image, a color
 * string, a caption and a count, each setter going through the base class Set.
 */
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.ExpressLottery
{
    class PrizeRecordItem: ViewModelBase
    {
        private int _iItemType;
        private BitmapImage _sItemImage;
        /// <summary>
        /// The color defaults to the hex string "#ffffff", which is white, and the caption to a
        /// single space, so a binding starts with non-null values.
        /// </summary>
        private string _sItemColor = "#ffffff";
        private string _sItemText = " ";
        private int _iItemCount;

        public int iItemType        
        {
            get { return _iItemType; }
            set { base.Set("iItemType", ref _iItemType, value); }
        }

        /// <summary>
        /// The image is null until assigned. Nothing in this class fills it from iItemType, so
        /// setting the type leaves the image unchanged.
        /// </summary>
        public BitmapImage sItemImage
        {
            get { return _sItemImage; }
            set { base.Set("sItemImage", ref _sItemImage, value); }
        }

        public string sItemColor
        {
            get { return _sItemColor; }
            set { base.Set("sItemColor", ref _sItemColor, value); }
        }

        public string sItemText
        {
            get { return _sItemText; }
            set { base.Set("sItemText", ref _sItemText, value); }
        }

        public int iItemCount
        {
            get { return _iItemCount; }
            set { base.Set("iItemCount", ref _iItemCount, value); }
        }
    }
}
