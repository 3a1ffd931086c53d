/*
 * BannerFlyoutBase holds the event data for one banner effect, such as sender, prop, count, combo
 * count and noble level. BannerFlyoutCartoonItem wraps one of these with its playback state:
 * frame-grid position, combo progress and pre-rendered text and digit bitmaps.
 */
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.BannerFlyout
{
    public class BannerFlyoutBase
    {
        public int iEffectType { get; set; }

        public int iPropId { get; set; }

        public string sNick { get; set; } = "";

        public int iPropCount { get; set; }

        public uint iUserId { get; set; }

        public int iComboCount { get; set; }

        public int iSubLevelType { get; set; }

        public ZENTERIX.NobleLevelInfo tNobleLevel { get; set; }
    }

    public class BannerFlyoutCartoonItem
    {
        /// <summary>
        /// baseItem is a plain field with no initializer, so it stays null until the caller assigns
        /// one.
        /// </summary>
        public BannerFlyoutBase baseItem; // 其他数据

        public int iRowIndex { get; set; } // 图片帧数的行

        public int iFrameIndex { get; set; } // 图片帧数的列

        public int iComboIndex { get; set; } // 连击播放的数量

        public WriteableBitmap textBitmap; // 文字图片

        public WriteableBitmap numComboBitmap; // 连击数字图片

        public int iNumImgCount; // 数字图片的数量

        public int iStatBkIndex { get; set; } // 入场、打包特效所选的背景图
    }
}
