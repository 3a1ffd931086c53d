/*
 * Describes the layout and images of the H5 activity window: window size, background picture, H5
 * area size and offset, drag area, and close-button size, position and images for its normal,
 * hover and click states. Static defaults seed every instance field. DownloadH5Config overwrites
 * the properties from H5Res.xml, replacing the built-in pack URIs with file paths in the unpacked
 * folder where the file names images.
 */
using BelvaTra.UILibrary.Helper;
using System;
using System.Windows;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class RankingViewH5ResourceData : ViewModelBase
    {
        //---------------默认值--------
        public static int nDefaultH5Width = 375;
        /// <summary>
        /// The defaults are plain static fields, neither readonly nor const. Each new instance
        /// copies them in its field initialisers, so changing one affects only objects created
        /// afterwards.
        /// </summary>
        public static int nDefaultH5Height = 540;
        public static int nDefaultH5OffsetX = 12;
        public static int nDefaultH5OffsetY = 12;
        /// <summary>
        /// Static fields initialise in textual order, so these two lines must stay below the H5
        /// size and offset defaults. With the values above, the window is 375 + 12 * 2 = 399 wide
        /// and 540 + 12 * 2 = 564 high. The sums are computed once, so later changes to the H5
        /// defaults do not update them.
        /// </summary>
        public static int nDefaultWinWidth = nDefaultH5Width + RankingViewH5ResourceData.nDefaultH5OffsetX * 2;
        public static int nDefaultWinHeight = nDefaultH5Height + RankingViewH5ResourceData.nDefaultH5OffsetY * 2;

        public static int nDefaultCloseBtnSize = 24;
        /// <summary>
        /// The close button is offset from the right and top edges. DownloadH5Config accepts zero
        /// for both, which is also the default.
        /// </summary>
        public static int nDefaultCloseBtnRightX = 0;
        public static int nDefaultCloseBtnY = 0;

        public static int nDefaultDragOffsetX = 0;
        public static int nDefaultDragOffsetY = 0;
        /// <summary>
        /// The drag area has zero size by default. DownloadH5Config replaces a size only with a
        /// positive value from the XML.
        /// </summary>
        public static int nDefaultDragWidth = 0;
        public static int nDefaultDragHeight = 0;

        private int _WinWidth = RankingViewH5ResourceData.nDefaultWinWidth;
        public int WinWidth
        {
            get { return _WinWidth; }
            set { Set(nameof(WinWidth), ref _WinWidth, value); }
        }

        private int _WinHeight = RankingViewH5ResourceData.nDefaultWinHeight;
        public int WinHeight
        {
            get { return _WinHeight; }
            set { Set(nameof(WinHeight), ref _WinHeight, value); }
        }

        /// <summary>
        /// A pack URI into this assembly's resources. DownloadH5Config replaces it with a file path
        /// when H5Res.xml names a background.
        /// </summary>
        private string _BkPic = @"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/h5bkPic.png";
        public string BkPic
        {
            get { return _BkPic; }
            set { Set(nameof(BkPic), ref _BkPic, value); }
        }


        private int _H5Width = RankingViewH5ResourceData.nDefaultH5Width;
        public int H5Width
        {
            get { return _H5Width; }
            set { Set(nameof(H5Width), ref _H5Width, value); }
        }

        private int _H5Height = RankingViewH5ResourceData.nDefaultH5Height;
        public int H5Height
        {
            get { return _H5Height; }
            set { Set(nameof(H5Height), ref _H5Height, value); }
        }

        /// <summary>
        /// Only left and top are set, so the H5 area is offset from the top-left corner:
        /// (12,12,0,0) by default.
        /// </summary>
        private Thickness _H5Margin = new Thickness(RankingViewH5ResourceData.nDefaultH5OffsetX, RankingViewH5ResourceData.nDefaultH5OffsetY, 0, 0);
        public Thickness H5Margin
        {
            get { return _H5Margin; }
            set { Set(nameof(H5Margin), ref _H5Margin, value); }
        }

        /// <summary>
        /// Top and right carry the offsets, so the button is anchored to the top-right corner.
        /// </summary>
        private Thickness _CloseBtnMargin = new Thickness(0, RankingViewH5ResourceData.nDefaultCloseBtnY, RankingViewH5ResourceData.nDefaultCloseBtnRightX, 0);
        public Thickness CloseBtnMargin
        {
            get { return _CloseBtnMargin; }
            set { Set(nameof(CloseBtnMargin), ref _CloseBtnMargin, value); }
        }

        private int _DragWidth = RankingViewH5ResourceData.nDefaultDragWidth;
        public int DragWidth
        {
            get { return _DragWidth; }
            set { Set(nameof(DragWidth), ref _DragWidth, value); }
        }

        private int _DragHeight = RankingViewH5ResourceData.nDefaultDragHeight;
        public int DragHeight
        {
            get { return _DragHeight; }
            set { Set(nameof(DragHeight), ref _DragHeight, value); }

        }
        /// <summary>
        /// Like the H5 margin, only left and top are used, placing the drag area from the top-left
        /// corner.
        /// </summary>
        private Thickness _DragMargin = new Thickness(RankingViewH5ResourceData.nDefaultDragOffsetX, RankingViewH5ResourceData.nDefaultDragOffsetY, 0, 0);
        public Thickness DragMargin
        {
            get { return _DragMargin; }
            set { Set(nameof(DragMargin), ref _DragMargin, value); }
        }


        //----------------------关闭按钮配置------------------------------------
        private int _closeBtnSize = RankingViewH5ResourceData.nDefaultCloseBtnSize;
        public int closeBtnSize
        {
            get { return _closeBtnSize; }
            set { Set(nameof(closeBtnSize), ref _closeBtnSize, value); }
        }

        /// <summary>
        /// The three close-button images default to built-in resources. Of the downloaded ones,
        /// DownloadH5Config checks only closeBtnNormal for existence.
        /// </summary>
        private String _closeBtnNormal = @"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/H5closeBtnNormal.png";
        public String closeBtnNormal
        {
            get { return _closeBtnNormal; }
            set { Set(nameof(closeBtnNormal), ref _closeBtnNormal, value); }
        }

        private String _closeBtnHover = @"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/H5closeBtnHover.png";
        public String closeBtnHover
        {
            get { return _closeBtnHover; }
            set { Set(nameof(closeBtnHover), ref _closeBtnHover, value); }
        }

        private String _closeBtnClick = @"pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/H5closeBtnClick.png";
        public String closeBtnClick
        {
            get { return _closeBtnClick; }
            set { Set(nameof(closeBtnClick), ref _closeBtnClick, value); }
        }


    }
}
