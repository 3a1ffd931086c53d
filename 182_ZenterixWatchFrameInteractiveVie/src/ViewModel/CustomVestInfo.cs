/*
 * Holds one custom image's size, raw bytes and URL. The width, height and data setters raise
 * PropertyChanged through MVVM Light's Set only when the value changes. sImageUrl is a plain field
 * and raises no notification.
 */
using ZENTERIX;
using GalaSoft.MvvmLight;
using System;
using System.Windows.Threading;
using Zenterix.MessageBus;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.InteractiveView.Xml;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    public class CustomVestInfo : GalaSoft.MvvmLight.ViewModelBase
    {
        private Int32 _iImageWidth;
        /// <summary>
        /// 图片宽度
        /// </summary>
        public Int32 iImageWidth
        {
            get
            {
                return _iImageWidth;
            }
            set
            {
                Set<Int32>(() => this.iImageWidth, ref _iImageWidth, value);
            }
        }


        private Int32 _iImageHeight;
        /// <summary>
        /// 图片高度
        /// </summary>
        public Int32 iImageHeight
        {
            get
            {
                return _iImageHeight;
            }
            set
            {
                Set<Int32>(() => this.iImageHeight, ref _iImageHeight, value);
            }
        }

        private byte[] _ImageData;
        /// <summary>
        /// 图片数据
        /// </summary>
        public byte[] ImageData 
        { 
            get
            {
                return _ImageData;
            }
            set
            {
                // Arrays compare by reference here, so changing bytes inside the same array and
                // assigning it back raises nothing; a new array is needed to refresh bindings.
                Set<byte[]>(() => this.ImageData, ref _ImageData, value);
            }
        }

        public String  sImageUrl = "";

    }//end of class
}
