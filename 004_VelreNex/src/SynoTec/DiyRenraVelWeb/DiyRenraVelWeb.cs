/*
 * Holds the layout of a window around an H5 page: H5ResourceData keeps sizes, margins and image
 * paths, seeded from public static defaults, and H5ResourceShowData pairs one such object with the
 * BitmapImages shown. Every property setter goes through Set from ViewModelBase, over the same
 * backing fields the defaults fill. No value is derived from another after construction, so
 * changing H5Width leaves WinWidth as it was.
 */
using BelvaTra.UI;
using System.Windows;
using System.Windows.Media.Imaging;

namespace SynoTec.DiyRenraVelWeb
{
    public class H5ResourceData : ViewModelBase
    {
        //资源尺寸及可变区域定义
        public static int nDefaultH5Width = 375; //H5默认宽度
        public static int nDefaultH5Height = 540; //H5默认高度
        public static int nDefaultH5OffsetX = 12; //H5横向偏移的距离
        public static int nDefaultH5OffsetY = 12; //H5纵向偏移的距离
        /// <summary>
        /// Static initializers run in textual order, so these two must stay below the values they
        /// add; with the defaults the window is 375 + 12*2 = 399 wide and 540 + 12*2 = 564 high, a
        /// margin on each side.
        /// </summary>
        public static int nDefaultWinWidth = nDefaultH5Width + (nDefaultH5OffsetX * 2); //默认窗口宽度
        public static int nDefaultWinHeight = nDefaultH5Height + (nDefaultH5OffsetY * 2); //默认窗口高度

        public static int nDefaultCloseBtnSize = 24; //关闭按钮尺寸
        public static int nDefaultCloseBtnRightX = 0; //关闭按钮相对X右上角的横坐标,为0贴边
        public static int nDefaultCloseBtnY = 0; //关闭按钮相对Y的纵坐标

        /// <summary>
        /// With all four at zero the drag area has no size until a caller sets it.
        /// </summary>
        public static int nDefaultDragOffsetX = 0; //拖拽缩放区偏移
        public static int nDefaultDragOffsetY = 0;
        public static int nDefaultDragWidth = 0; //拖拽缩放区宽度
        public static int nDefaultDragHeight = 0; //拖拽缩放区高度


        public int WinWidth
        {
            get => _WinWidth;
            set => Set(ref _WinWidth, value);
        }
        public int WinHeight
        {
            get => _WinHeight;
            set => Set(ref _WinHeight, value);
        }
        public string BkPic
        {
            get => _BkPic;
            set => Set(ref _BkPic, value);
        }
        public int H5Width
        {
            get => _H5Width;
            set => Set(ref _H5Width, value);
        }
        public int H5Height
        {
            get => _H5Height;
            set => Set(ref _H5Height, value);
        }
        public Thickness H5Margin
        {
            get => _H5Margin;
            set => Set(ref _H5Margin, value);
        }
        public Thickness CloseBtnMargin
        {
            get => _CloseBtnMargin;
            set => Set(ref _CloseBtnMargin, value);
        }
        public int DragWidth
        {
            get => _DragWidth;
            set => Set(ref _DragWidth, value);
        }
        public int DragHeight
        {
            get => _DragHeight;
            set => Set(ref _DragHeight, value);
        }
        public Thickness DragMargin
        {
            get => _DragMargin;
            set => Set(ref _DragMargin, value);
        }
        public int closeBtnSize
        {
            get => _closeBtnSize;
            set => Set(ref _closeBtnSize, value);
        }
        public string closeBtnNormal
        {
            get => _closeBtnNormal;
            set => Set(ref _closeBtnNormal, value);
        }
        public string closeBtnHover
        {
            get => _closeBtnHover;
            set => Set(ref _closeBtnHover, value);
        }
        public string closeBtnClick
        {
            get => _closeBtnClick;
            set => Set(ref _closeBtnClick, value);
        }

        private int _WinWidth = nDefaultWinWidth;
        private int _WinHeight = nDefaultWinHeight;
        private string _BkPic = "";
        private int _H5Width = nDefaultH5Width;
        private int _H5Height = nDefaultH5Height;
        /// <summary>
        /// Thickness takes left, top, right, bottom, so the page sits 12 from the top-left corner,
        /// inside the margin counted into the window size.
        /// </summary>
        private Thickness _H5Margin = new Thickness(nDefaultH5OffsetX, nDefaultH5OffsetY, 0, 0);
        /// <summary>
        /// The close button is placed by its top and right margins, so with both at zero it sits
        /// flush in the window's top-right corner.
        /// </summary>
        private Thickness _CloseBtnMargin = new Thickness(0, nDefaultCloseBtnY, nDefaultCloseBtnRightX, 0);
        private int _DragWidth = nDefaultDragWidth;
        private int _DragHeight = nDefaultDragHeight;
        private Thickness _DragMargin = new Thickness(nDefaultDragOffsetX, nDefaultDragOffsetY, 0, 0);
        private int _closeBtnSize = nDefaultCloseBtnSize;
        /// <summary>
        /// Image paths start empty, and nothing in this class loads them.
        /// </summary>
        private string _closeBtnNormal = "";
        private string _closeBtnHover = "";
        private string _closeBtnClick = "";
    }
    /// <summary>
    /// 通过界面二次加工后实际渲染的数据转化类
    /// </summary>
    public class H5ResourceShowData : ViewModelBase
    {
        /// <summary>
        /// Keeps the loaded images apart from the path strings in H5ResourceData; setting either
        /// side does not update the other here.
        /// </summary>
        private H5ResourceData _h5ResourceData;
        private BitmapImage _BKBmp;
        /// <summary>
        /// One bitmap per close-button state, matching the closeBtnNormal, closeBtnHover and
        /// closeBtnClick paths.
        /// </summary>
        private BitmapImage _closeBtnNormalBmp;
        private BitmapImage _closeBtnHoverBmp;
        private BitmapImage _closeBtnClickBmp;
        public H5ResourceData h5ResourceData
        {
            get => _h5ResourceData;
            set => Set(ref _h5ResourceData, value);
        }
        public BitmapImage BkBmp
        {
            get => _BKBmp;
            set => Set(ref _BKBmp, value);
        }
        public BitmapImage closeBtnNormalBmp
        {
            get => _closeBtnNormalBmp;
            set => Set(ref _closeBtnNormalBmp, value);
        }
        public BitmapImage closeBtnHoverBmp
        {
            get => _closeBtnHoverBmp;
            set => Set(ref _closeBtnHoverBmp, value);
        }
        public BitmapImage closeBtnClickBmp
        {
            get => _closeBtnClickBmp;
            set => Set(ref _closeBtnClickBmp, value);
        }
    }
}
