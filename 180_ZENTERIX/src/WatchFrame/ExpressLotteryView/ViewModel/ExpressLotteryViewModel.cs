/*
 * Defines bindable item models for the lottery views. Each property setter goes through
 * MvvmLight's Set, which stores the value and raises PropertyChanged only when the value actually
 * changes. GiftInfoItem holds an item type and a count. PrizeRecordItem adds an image, a color and
 * a text for display. MyPrizeRecordItem groups a gift-box type, a count, a timestamp and a list of
 * GiftInfoItem. ExpressBoxWaitItem uses plain public fields, which raise no notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.WatchFrame.ExpressLotteryView.Win;
using Zenterix.WatchFrame.ExpressLotteryView.Xml;
using System.Windows;
using System.Windows.Media.Imaging;

using WinPoint = System.Windows.Point;
using System.Timers;
using System.Windows.Controls;
using Zenterix.Converter;

namespace Zenterix.WatchFrame.ExpressLotteryView.ViewModel
{
    /// <summary>
    /// Element of the left and right gift lists. GiftBoxControl rotates these items and passes
    /// iItemType to the image lookup.
    /// </summary>
    public class GiftInfoItem : ViewModelBase
    {
        /// <summary>
        /// <para>Gets and sets the iItemType property.</para>
        /// </summary>
        public int iItemType
        {
            get
            {
                return _iItemType;
            }

            set
            {
                // Set compares the new value with _iItemType and raises PropertyChanged for
                // iItemType only when they differ.
                Set<int>(() => iItemType, ref _iItemType, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the iItemCount property.</para>
        /// </summary>
        public int iItemCount
        {
            get
            {
                return _iItemCount;
            }

            set
            {
                Set<int>(() => iItemCount, ref _iItemCount, value);
            }
        }

        private int _iItemType;
        private int _iItemCount;
    }

    /// <summary>
    /// 宝箱当中的等待项目(用户每次操作,下发后对应一次)
    /// </summary>
    public class ExpressBoxWaitItem : ViewModelBase
    {
        /// <summary>
        /// Plain fields: changing them does not notify bindings.
        /// </summary>
        public List<GiftInfoItem> giftList;

        public int iShakeAmout;//震动资源

        public int iLeftBoxOpen;//开箱动画

    }

    /// <summary>
    /// Internal class, so it can only be used inside this assembly.
    /// </summary>
    class PrizeRecordItem : ViewModelBase
    {
        /// <summary>
        /// <para>Gets and sets the iItemType property.</para>
        /// </summary>
        public int iItemType
        {
            get
            {
                return _iItemType;
            }

            set
            {
                Set<int>(() => iItemType, ref _iItemType, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the sItemImage property.</para>
        /// </summary>
        public BitmapImage sItemImage
        {
            get
            {
                return _sItemImage;
            }

            set
            {
                // Same setter pattern with a BitmapImage. An equal reference raises no
                // notification.
                Set<BitmapImage>(() => sItemImage, ref _sItemImage, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the sItemColor property.</para>
        /// </summary>
        public string sItemColor
        {
            get
            {
                return _sItemColor;
            }

            set
            {
                Set<string>(() => sItemColor, ref _sItemColor, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the sItemText property.</para>
        /// </summary>
        public string sItemText
        {
            get
            {
                return _sItemText;
            }

            set
            {
                Set<string>(() => sItemText, ref _sItemText, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the iItemCount property.</para>
        /// </summary>
        public int iItemCount
        {
            get
            {
                return _iItemCount;
            }

            set
            {
                Set<int>(() => iItemCount, ref _iItemCount, value);
            }
        }

        private int _iItemType;
        private BitmapImage _sItemImage;
        /// <summary>
        /// Defaults to white, so bindings have a usable color before one is assigned.
        /// </summary>
        private string _sItemColor = "#ffffff";
        /// <summary>
        /// Defaults to a single space rather than null.
        /// </summary>
        private string _sItemText = " ";
        private int _iItemCount;
    }

    /// <summary>
    /// One prize record, holding a box type, a count, a timestamp and the gifts it contained.
    /// </summary>
    class MyPrizeRecordItem : ViewModelBase
    {
        /// <summary>
        /// <para>Gets and sets the iGiftBoxType property.</para>
        /// </summary>
        public int iGiftBoxType
        {
            get
            {
                return _iGiftBoxType;
            }

            set
            {
                Set<int>(() => iGiftBoxType, ref _iGiftBoxType, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the iGiftBoxCount property.</para>
        /// </summary>
        public int iGiftBoxCount
        {
            get
            {
                return _iGiftBoxCount;
            }

            set
            {
                Set<int>(() => iGiftBoxCount, ref _iGiftBoxCount, value);
            }
        }

        /// <summary>
        /// <para>Gets and sets the iTimeStamp property.</para>
        /// </summary>
        public long iTimeStamp
        {
            get
            {
                return _iTimeStamp;
            }

            set
            {
                Set<long>(() => iTimeStamp, ref _iTimeStamp, value);
            }
        }

        
        /// <summary>
        /// <para>Gets and sets the vGiftItemList property.</para>
        /// </summary>
        public ObservableCollection<GiftInfoItem> vGiftItemList
        {
            get
            {
                return _vGiftItemList;
            }

            set
            {
                // Assigning a new collection raises PropertyChanged. Adding or removing items
                // raises CollectionChanged on the collection itself.
                Set<ObservableCollection<GiftInfoItem>>(() => vGiftItemList, ref _vGiftItemList, value);
            }
        }

        private int _iGiftBoxType;
        private int _iGiftBoxCount;
        private long _iTimeStamp;
        /// <summary>
        /// Starts as an empty collection, so bindings and callers never see null before a list is
        /// assigned.
        /// </summary>
        private ObservableCollection<GiftInfoItem> _vGiftItemList = new ObservableCollection<GiftInfoItem>();
    }

}
