/*
 * View model for a thumbnail with corner text. Setting sThumbImgUrl starts a cache-or-download
 * load through ImageHelper, and the callback fills ThumbImg once the image is ready. Margin,
 * corner text and ThumbImg are written through the base Set helper.
 */
using Zenterix.HomePageEx2.Helper;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePageEx2.Model
{
    /// <summary>
    /// 带角标说明的图片
    /// </summary>
    public class ThumbPicItem : ViewModelBase
    {
        private BitmapImage _ThumbImg;

        /// <summary>
        /// 图片边距
        /// </summary>
        public Thickness tThunmbPicMargin
        {
            get { return _tThunmbPicMargin; }
            set { Set(() => tThunmbPicMargin, ref _tThunmbPicMargin, value); }
        }
        private Thickness _tThunmbPicMargin = new Thickness(0);

        /// <summary>
        /// 角标文字
        /// </summary>
        public string sCornerText
        {
            get { return _sCornerText; }
            set { Set(() => sCornerText, ref _sCornerText, value); }
        }
        private string _sCornerText = "";

        public string sThumbImgUrl
        {
            get { return _sThumbImgUrl; }
            set
            {
                // The URL is stored before loading starts; a null or empty URL leaves ThumbImg as
                // it was.
                _sThumbImgUrl = value;
                try
                {
                    if (!string.IsNullOrEmpty(_sThumbImgUrl))
                    {
                        // The key is computed from this URL with the same 350 and 0 arguments
                        // passed to the loader, so the callback accepts only the image for the
                        // request that computed it.
                        string sMd5BgImage = ImageHelper.GetUrlMd5(_sThumbImgUrl, 350, 0);
                        ImageHelper.GetFileCacheImageOrDownLoad(sMd5BgImage, _sThumbImgUrl, 350, 0, (string key, BitmapImage image) =>
                        {
                            if (key == sMd5BgImage)
                            {
                                ThumbImg = image;
                            }
                        });
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.ToString());
                }
            }
        }

        private string _sThumbImgUrl = "";

        public BitmapImage ThumbImg
        {
            get { return _ThumbImg; }
            set { Set(() => ThumbImg, ref _ThumbImg, value); }
        }

        public ThumbPicItem()
        {
        }
    }
}
