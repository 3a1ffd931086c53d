/*
 * Holds the bindable data behind a ranking window. RankingViewData is one ranked row of ids,
 * score, rank, nickname and picture. ActivityDIYData describes one activity: its jump target,
 * resource zip URLs, entry icon and text, plus two nested skin objects. RankingViewH5ResourceData
 * holds window and page sizes, margins and close-button images for H5-type content, and
 * RankingViewDIYResourceData holds colours, layout offsets and packaged images for DIY-type
 * content. Every class derives from MvvmLight's ViewModelBase, and each setter here skips equal
 * values before calling Set, so bound WPF views refresh only on real changes.
 * RankingViewDataSingle joins one activity, the anchor's own row and the ranked rows, and
 * RankingViewDIYDataCache keeps a list of activities and a counter.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;
namespace Zenterix.WatchFrame.RankingView.ViewModel
{
    //榜单View列表数据
    public class RankingViewData: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Every setter here has this shape. The outer inequality test skips equal values, then
        /// MvvmLight's Set stores the value in the backing field and raises PropertyChanged under
        /// the given name. That string must match the property's name exactly; rename the property
        /// without updating it and bound views stop refreshing.
        /// </summary>
        public long lUid
        {
            set
            {
                if (_lUid != value)
                {
                        Set("lUid", ref _lUid, value);
                }
            }
            get
            {
                return _lUid;
            }
        }
        public long lPid
        {
            set
            {
                if (_lPid != value)
                {
                    Set("lPid", ref _lPid, value);
                }
            }
            get
            {
                return _lPid;
            }
        }
        public long lTid
        {
            set
            {
                if (_lTid != value)
                {
                    Set("lTid", ref _lTid, value);
                }
            }
            get
            {
                return _lTid;
            }
        }
        public long lSid
        {
            set
            {
                if (_lSid != value)
                {
                    Set("lSid", ref _lSid, value);
                }
            }
            get
            {
                return _lSid;
            }
        }
        public bool bRankAnchorLiving
        {
            set
            {
                if (_bRankAnchorLiving != value)
                {
                    Set("bRankAnchorLiving", ref _bRankAnchorLiving, value);
                }
            }
            get
            {
                return _bRankAnchorLiving;
            }
        }
        public long lYYId
        {
            set
            {
                if (_lYYId != value)
                {
                    Set("lYYId", ref _lYYId, value);
                }
            }
            get
            {
                return _lYYId;
            }
        }
        /// <summary>
        /// An int, unlike the long ids beside it, and stored as given with no range check, so
        /// negative values pass straight through to the view.
        /// </summary>
        public int  iScore
        {
            set
            {
                if (_iScore != value)
                {
                    Set("iScore", ref _iScore, value);
                }
            }
            get
            {
                return _iScore;
            }
        }
        /// <summary>
        /// Stored as given. Nothing here keeps it consistent with the row's position in a
        /// collection such as RankingViewDataSingle.vAnchorRankList.
        /// </summary>
        public int iRank
        {
            set
            {
                if (_iRank != value)
                {
                    Set("iRank", ref _iRank, value);
                }
            }
            get
            {
                return _iRank;
            }
        }
        /// <summary>
        /// Strings compare by value, so assigning an equal string built elsewhere raises nothing.
        /// Null is accepted and counts as a change against a non-null old value.
        /// </summary>
        public string sNickName
        {
            set
            {
                if (_sNickName != value)
                {
                    Set("sNickName", ref _sNickName, value);
                }
            }
            get
            {
                return _sNickName;
            }
        }
        public string sHeaderPicUrl
        {
            set
            {
                if (_sHeaderPicUrl != value)
                {
                    Set("sHeaderPicUrl", ref _sHeaderPicUrl, value);
                }
            }
            get
            {
                return _sHeaderPicUrl;
            }
        }
        public int iGameId
        {
            set
            {
                if (_iGameId != value)
                {
                    Set("iGameId", ref _iGameId, value);
                }
            }
            get
            {
                return _iGameId;
            }
        }
        public int iRoomId
        {
            set
            {
                if (_iRoomId != value)
                {
                    Set("iRoomId", ref _iRoomId, value);
                }
            }
            get
            {
                return _iRoomId;
            }
        }


        /// <summary>
        /// Blanks a row so the same object can be reused. It writes through the setters rather than
        /// the fields, so bindings hear only about properties whose value actually changes. Numbers
        /// go to 0, the flag to false and both strings to a single space. Example: resetting a row
        /// whose iScore is already 0 raises no notification for iScore.
        /// </summary>
        public void ResetDefault()
        {
            lUid = 0;
            lTid = 0;
            lSid = 0;
            bRankAnchorLiving = false;
            lYYId = 0;
            iScore = 0;
            iRank = 0;
            // A single space rather than an empty string, the same value the nickname field starts
            // with.
            sNickName = " ";
            sHeaderPicUrl = " ";
            iGameId = 0;
            iRoomId = 0;
        }

        /// <summary>
        /// Backing fields. Writing them directly instead of through the properties bypasses
        /// PropertyChanged and leaves bound views showing old values.
        /// </summary>
        private long _lUid = 0;
        private long _lPid = 0;
        private long _lTid = 0;
        private long _lSid = 0;
        private bool _bRankAnchorLiving = false;
        private long _lYYId = 0;
        private int _iScore = 0;
        private int _iRank = 0;
        private string _sNickName = " ";
        private string _sHeaderPicUrl = "";
        private int _iGameId = 0;
        private int _iRoomId = 0;
    };

    //榜单DIY数据
    public class ActivityDIYData: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// ActivityDIYData only stores its values. It applies no rule to iRankId, iBtnClickJump or
        /// iWeight beyond change notification.
        /// </summary>
        public int iRankId
        {
            set
            {
                if (_iRankId != value)
                {
                    Set("iRankId", ref _iRankId, value);
                }
            }
            get
            {
                return _iRankId;
            }
        }

        public int iBtnClickJump
        {
            set
            {
                if (_iBtnClickJump != value)
                {
                    Set("iBtnClickJump", ref _iBtnClickJump, value);
                }
            }
            get
            {
                return _iBtnClickJump;
            }
        }

        public string sJumpBrowserUrl
        {
            set
            {
                if (_sJumpBrowserUrl != value)
                {
                    Set("sJumpBrowserUrl", ref _sJumpBrowserUrl, value);
                }
            }
            get
            {
                return _sJumpBrowserUrl;
            }
        }

        /// <summary>
        /// Compared by reference, so assigning a new collection raises PropertyChanged even when it
        /// holds the same URLs. Adding or removing items never reaches this setter; the collection
        /// raises its own CollectionChanged instead.
        /// </summary>
        public ObservableCollection<string> vResourceZipUrlList
        {
            set
            {
                 if (_vResourceZipUrlList != value)
            	{
                	    Set("vResourceZipUrlList", ref _vResourceZipUrlList, value);
            	}
        	}
        	get
        	{
                return _vResourceZipUrlList;
        	}
        }

        /// <summary>
        /// Kept as given; this class never computes it or checks it against the zip URLs.
        /// </summary>
        public string sHash
        {
            set
            {
                 if (_sHash != value)
            	{
                	    Set("sHash", ref _sHash, value);
            	}
        	}
        	get
        	{
                return _sHash;
        	}
        }

        public string sH5Material
        {
            set
            {
                 if (_sH5Material != value)
                 {
                     Set("sH5Material", ref _sH5Material, value);
                 }
            }
            get
            {
                return _sH5Material;
            }
        }

        public string sActName
        {
            set
            {
                if (_sActName != value)
                {
                    Set("sActName", ref _sActName, value);
                }
            }
            get
            {
                return _sActName;
            }
        }

        public string sEnterIcon
        {
            set
            {
                if (_sEnterIcon != value)
                {
                    Set("sEnterIcon", ref _sEnterIcon, value);
                }
            }
            get
            {
                return _sEnterIcon;
            }
        }

        /// <summary>
        /// Holds an image object, not text. It starts as the packaged default entry icon built in
        /// the field initializer below.
        /// </summary>
        public BitmapImage sEnterImage
        {
            set
            {
                if (_sEnterImage != value)
                {
                    Set("sEnterImage", ref _sEnterImage, value);
                }
            }
            get
            {
                return _sEnterImage;
            }
        }
        public string sEnterName
        {
            set
            {
                if (_sEnterName != value)
                {
                    Set("sEnterName", ref _sEnterName, value);
                }
            }
            get
            {
                return _sEnterName;
            }
        }

        public int iWeight
        {
            set
            {
                if (_iWeight != value)
                {
                    Set("iWeight", ref _iWeight, value);
                }
            }
            get
            {
                return _iWeight;
            }
        }

        public string sBubbleTips
        {
            set
            {
                if (_sBubbleTips != value)
                {
                    Set("sBubbleTips", ref _sBubbleTips, value);
                }
            }
            get
            {
                return _sBubbleTips;
            }
        }

        /// <summary>
        /// Starts as a fresh default skin, so bindings into its members resolve before any data
        /// arrives. Replacing the whole object raises PropertyChanged here. Changing one of its own
        /// properties raises only on the nested object.
        /// </summary>
        public RankingViewDIYResourceData tDIYResourceData
        {
            set
            {
                if (_tDIYResourceData != value)
                {
                    Set("tDIYResourceData", ref _tDIYResourceData, value);
                }
            }
            get
            {
                return _tDIYResourceData;
            }
        }

        /// <summary>
        /// Same pattern as tDIYResourceData: non-null from construction, replaced as a whole
        /// through this setter.
        /// </summary>
        public RankingViewH5ResourceData tH5ResourceData
        {
            set
            {
                if (_tH5ResourceData != value)
                {
                    Set("tH5ResourceData", ref _tH5ResourceData, value);
                }
            }
            get
            {
                return _tH5ResourceData;
            }
        }

        /// <summary>
        /// Text fields start as a single space, so a binding shows a blank, not null, before real
        /// data is assigned.
        /// </summary>
        private string _sJumpBrowserUrl = " ";
        /// <summary>
        /// Starts empty and non-null, so callers can add URLs without first creating the
        /// collection.
        /// </summary>
        private ObservableCollection<string> _vResourceZipUrlList = new ObservableCollection<string>();
        private string _sHash = " ";
        private string _sH5Material = " ";
        private string _sActName = " ";
        private string _sEnterIcon = " ";
        /// <summary>
        /// Each ActivityDIYData builds its own BitmapImage from a resource in the RankingView
        /// assembly during construction. It is not frozen here, so like any unfrozen WPF object it
        /// can only be used on the thread that created the ActivityDIYData.
        /// </summary>
        private BitmapImage _sEnterImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/defaultEntryIcon.png"));
        private string _sEnterName = " ";
        private string _sBubbleTips = " ";
        /// <summary>
        /// A new instance of each skin per activity, so constructing an ActivityDIYData also builds
        /// both skins with all their defaults.
        /// </summary>
        private RankingViewDIYResourceData _tDIYResourceData = new RankingViewDIYResourceData();
        private RankingViewH5ResourceData _tH5ResourceData = new RankingViewH5ResourceData();
        private int _iRankId = 0;
        private int _iBtnClickJump = 0;
        private int _iWeight = 0;
    };

    //H5类型的资源列表
    public class RankingViewH5ResourceData : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Public static defaults read by the instance field initializers below. Instances copy
        /// them at construction, so changing a static later affects only objects built afterwards.
        /// </summary>
        public static int nDefaultH5Width = 375;
        public static int nDefaultH5Height = 540;
        public static int nDefaultH5OffsetX = 12;
        public static int nDefaultH5OffsetY = 12;

        /// <summary>
        /// The window is the page plus the offset on both sides: 375 + 12 * 2 = 399 wide and 540 +
        /// 12 * 2 = 564 high. Static initializers run in textual order, so these two must stay
        /// below the values they read, or they would read 0. They are computed once, and later
        /// changes to the page defaults do not update them.
        /// </summary>
        public static int nDefaultWinWidth = nDefaultH5Width + nDefaultH5OffsetX * 2;
        public static int nDefaultWinHeight = nDefaultH5Height + nDefaultH5OffsetY * 2;

        /// <summary>
        /// Close button defaults: a size of 24, with both of its offsets at 0.
        /// </summary>
        public static int nDefaultCloseBtnSize = 24;
        public static int nDefaultCloseBtnRightX = 0;
        public static int nDefaultCloseBtnY = 0;

        /// <summary>
        /// Drag-area size and offset all default to zero.
        /// </summary>
        public static int nDefaultDragOffsetX = 0;
        public static int nDefaultDragOffsetY = 0;
        public static int nDefaultDragWidth = 0;
        public static int nDefaultDragHeight = 0;

        /// <summary>
        /// Window size starts from the derived 399 by 564 defaults.
        /// </summary>
        private int _WinWidth = nDefaultWinWidth;
        private int _WinHeight = nDefaultWinHeight;

        /// <summary>
        /// Nothing recomputes WinWidth when H5Width or H5Margin change, so callers must keep the
        /// sum consistent themselves. For example, a 400-wide page with 12 on each side needs
        /// WinWidth 424.
        /// </summary>
        public int WinWidth
        {
            set
            {
                if (_WinWidth != value)
                {
                    Set("WinWidth", ref _WinWidth, value);
                }
            }
            get
            {
                return _WinWidth;
            }
        }

        public int WinHeight
        {
            set
            {
                if (_WinHeight != value)
                {
                    Set("WinHeight", ref _WinHeight, value);
                }

            }
            get
            {
                return _WinHeight;
            }
        }

        /// <summary>
        /// Defaults to an image packaged in the RankingView assembly. It is held as a URI string,
        /// not an image object.
        /// </summary>
        private string _BkPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/h5bkPic.png";
        public string BkPic
        {
            set
            {
                if (_BkPic != value)
                {
                    Set("BkPic", ref _BkPic, value);
                }
            }
            get
            {
                return _BkPic;
            }
        }


        private int _H5Width = nDefaultH5Width;
        public int H5Width
        {
            set
            {
                if (_H5Width != value)
                {
                    Set("H5Width", ref _H5Width, value);
                }
            }
            get
            {
                return _H5Width;
            }
        }

        private int _H5Height = nDefaultH5Height;
        public int H5Height
        {
            set
            {
                if (_H5Height != value)
                {
                    Set("H5Height", ref _H5Height, value);
                }
            }
            get
            {
                return _H5Height;
            }
        }

        /// <summary>
        /// Thickness takes left, top, right, bottom, so the page sits 12 in from the left and 12
        /// down. With the 399-wide window that leaves 12 on the right as well (12 + 375 + 12).
        /// Thickness is compared side by side, so assigning an equal margin raises nothing.
        /// </summary>
        private System.Windows.Thickness _H5Margin = new System.Windows.Thickness(nDefaultH5OffsetX, nDefaultH5OffsetY, 0, 0);
        public System.Windows.Thickness H5Margin
        {
            set
            {
                if (_H5Margin != value)
                {
                    Set("H5Margin", ref _H5Margin, value);
                }
            }
            get
            {
                return _H5Margin;
            }
        }

        /// <summary>
        /// Only the top and right sides are filled, from nDefaultCloseBtnY and
        /// nDefaultCloseBtnRightX, both 0 by default.
        /// </summary>
        private System.Windows.Thickness _CloseBtnMargin = new System.Windows.Thickness(0, nDefaultCloseBtnY, nDefaultCloseBtnRightX, 0);
        public System.Windows.Thickness CloseBtnMargin
        {
            set
            {
                if (_CloseBtnMargin != value)
                {
                    Set("CloseBtnMargin", ref _CloseBtnMargin, value);
                }
            }
            get
            {
                return _CloseBtnMargin;
            }
        }


        /// <summary>
        /// Starts at nDefaultDragWidth, 0. Like the other sizes, it is copied once at construction.
        /// </summary>
        private int _DragWidth = nDefaultDragWidth;
        public int DragWidth
        {
            set
            {
                if (_DragWidth != value)
                {
                    Set("DragWidth", ref _DragWidth, value);
                }
            }
            get
            {
                return _DragWidth;
            }
        }

        private int _DragHeight = nDefaultDragHeight;
        public int DragHeight
        {
            set
            {
                if (_DragHeight != value)
                {
                    Set("DragHeight", ref _DragHeight, value);
                }
            }
            get
            {
                return _DragHeight;
            }
        }

        /// <summary>
        /// Left and top come from the drag offsets; right and bottom stay 0.
        /// </summary>
        private System.Windows.Thickness _DragMargin = new System.Windows.Thickness(nDefaultDragOffsetX, nDefaultDragOffsetY, 0, 0);
        public System.Windows.Thickness DragMargin
        {
            set
            {
                if (_DragMargin != value)
                {
                    Set("DragMargin", ref _DragMargin, value);
                }
            }
            get
            {
                return _DragMargin;
            }
        }

        /// <summary>
        /// Starts at nDefaultCloseBtnSize, 24. The setter accepts any int without clamping.
        /// </summary>
        private int _closeBtnSize = nDefaultCloseBtnSize;
        public int closeBtnSize
        {
            set
            {
                if (_closeBtnSize != value)
                {
                    Set("closeBtnSize", ref _closeBtnSize, value);
                }
            }
            get
            {
                return _closeBtnSize;
            }
        }


        /// <summary>
        /// The H5 skin's close images point at H5-prefixed resources, distinct from the DIY skin's
        /// close images. Code that switches skins must read the matching object.
        /// </summary>
        private string _closeBtnNormal = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/H5closeBtnNormal.png";
        public string closeBtnNormal
        {
            set
            {
                if (_closeBtnNormal != value)
                {
                    Set("closeBtnNormal", ref _closeBtnNormal, value);
                }
            }
            get
            {
                return _closeBtnNormal;
            }
        }

        private string _closeBtnHover = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/H5closeBtnHover.png";
        public string closeBtnHover
        {
            set
            {
                if (_closeBtnHover != value)
                {
                    Set("closeBtnHover", ref _closeBtnHover, value);
                }
            }
            get
            {
                return _closeBtnHover;
            }
        }

        private string _closeBtnClick = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/H5closeBtnClick.png";
        public string closeBtnClick
        {
            set
            {
                if (_closeBtnClick != value)
                {
                    Set("closeBtnClick", ref _closeBtnClick, value);
                }
            }
            get
            {
                return _closeBtnClick;
            }
        }
    }

    //DIY类型的资源列表
    public class RankingViewDIYResourceData: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Public static layout defaults: border 14, header 190, shader start 174, anchor info 82,
        /// rank list header 75. The instance fields below copy them when an object is built, so
        /// later changes to a static reach only new objects.
        /// </summary>
        public static int nDefaultBoderWidth = 14;
        public static int nSrollBarWidth = 12;
        public static int nDefaultHeaderHeight = 190;
        public static int nShaderBegPosY = 174;
        public static int nDefaultAnchorInfoYPos = 82;
        public static int nDefaultRankListHeaderYPos = 75;

        /// <summary>
        /// Colours are kept as strings in #AARRGGBB form, not as Color objects. The setter does not
        /// validate them, so any text is stored and passed on.
        /// </summary>
        private string _nickColor = "#FF333333";
        public string nickColor
        {
            set
            {
                if (_nickColor != value)
                {
                    Set("nickColor", ref _nickColor, value);
                }
            }
            get
            {
                return _nickColor;
            }
        }

        private string _unitNameColor = "#FF4d4d4d";
        public string unitNameColor
        {
            set
            {
                if (_unitNameColor != value)
                {
                    Set("unitNameColor", ref _unitNameColor, value);
                }
            }
            get
            {
                return _unitNameColor;
            }
        }

        private string _unitNumColor = "#FF4d4d4d";
        public string unitNumColor
        {
            set
            {
                if (_unitNumColor != value)
                {
                    Set("unitNumColor", ref _unitNumColor, value);
                }
            }
            get
            {
                return _unitNumColor;
            }
        }

        /// <summary>
        /// A text default, unlike the colour and path properties around it. The setter stores any
        /// string, including null.
        /// </summary>
        private string _coreName = "核心数值";
        public string coreName
        {
            set
            {
                if (_coreName != value)
                {
                    Set("coreName", ref _coreName, value);
                }
            }
            get
            {
                return _coreName;
            }
        }

        private string _rankHeaderColor = "#FF4c4c4c";
        public string rankHeaderColor
        {
            set
            {
                if (_rankHeaderColor != value)
                {
                    Set("rankHeaderColor", ref _rankHeaderColor, value);
                }
            }
            get
            {
                return _rankHeaderColor;
            }
        }

        private string _rankNumColor = "#FF000000";
        public string rankNumColor
        {
            set
            {
                if (_rankNumColor != value)
                {
                    Set("rankNumColor", ref _rankNumColor, value);
                }
            }
            get
            {
                return _rankNumColor;
            }
        }

        private string _rankNickColor = "#FF333333";
        public string rankNickColor
        {
            set
            {
                if (_rankNickColor != value)
                {
                    Set("rankNickColor", ref _rankNickColor, value);
                }
            }
            get
            {
                return _rankNickColor;
            }
        }

        private string _rankValColor = "#FF333333";
        public string rankValColor
        {
            set
            {
                if (_rankValColor != value)
                {
                    Set("rankValColor", ref _rankValColor, value);
                }
            }
            get
            {
                return _rankValColor;
            }
        }

        /// <summary>
        /// Image defaults point at resources packaged in the RankingView assembly. Replacing one
        /// stores the new string as is, with no check that it resolves.
        /// </summary>
        private string _bkPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/bkPic.png";
        public string bkPic
        {
            set
            {
                if (_bkPic != value)
                {
                    Set("bkPic", ref _bkPic, value);
                }
            }
            get
            {
                return _bkPic;
            }
        }

        /// <summary>
        /// Starts at nDefaultHeaderHeight, 190. No setter here adjusts shaderBegPosY, anchorBegPosY
        /// or rankBegPosY when it changes.
        /// </summary>
        private int _headerHeight = nDefaultHeaderHeight;
        public int headerHeight
        {
            set
            {
                if (_headerHeight != value)
                {
                    Set("headerHeight", ref _headerHeight, value);
                }
            }
            get
            {
                return _headerHeight;
            }
        }

        private int _shaderBegPosY = nShaderBegPosY;
        public int shaderBegPosY
        {
            set
            {
                if (_shaderBegPosY != value)
                {
                    Set("shaderBegPosY", ref _shaderBegPosY, value);
                }
            }
            get
            {
                return _shaderBegPosY;
            }
        }

        private string _shaderPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/shaderPic.png";
        public string shaderPic
        {
            set
            {
                if (_shaderPic != value)
                {
                    Set("shaderPic", ref _shaderPic, value);
                }
            }
            get
            {
                return _shaderPic;
            }
        }

        private string _anchorBkPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/anchorBkPic.png";
        public string anchorBkPic
        {
            set
            {
                if (_anchorBkPic != value)
                {
                    Set("anchorBkPic", ref _anchorBkPic, value);
                }
            }
            get
            {
                return _anchorBkPic;
            }
        }

        /// <summary>
        /// Starts at 82, independent of headerHeight. Neither this setter nor rankBegPosY's checks
        /// the value against the header.
        /// </summary>
        private int _anchorBegPosY = nDefaultAnchorInfoYPos;
        public int anchorBegPosY
        {
            set
            {
                if (_anchorBegPosY != value)
                {
                    Set("anchorBegPosY", ref _anchorBegPosY, value);
                }
            }
            get
            {
                return _anchorBegPosY;
            }
        }

        private string _rankBkPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/rankBkPic.png";
        public string rankBkPic
        {
            set
            {
                if (_rankBkPic != value)
                {
                    Set("rankBkPic", ref _rankBkPic, value);
                }
            }
            get
            {
                return _rankBkPic;
            }
        }

        private int _rankBegPosY = nDefaultRankListHeaderYPos;
        public int rankBegPosY
        {
            set
            {
                if (_rankBegPosY != value)
                {
                    Set("rankBegPosY", ref _rankBegPosY, value);
                }
            }
            get
            {
                return _rankBegPosY;
            }
        }

        private string _rankBkEmptyPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/rankBkEmptyPic.png";
        public string rankBkEmptyPic
        {
            set
            {
                if (_rankBkEmptyPic != value)
                {
                    Set("rankBkEmptyPic", ref _rankBkEmptyPic, value);
                }
            }
            get
            {
                return _rankBkEmptyPic;
            }
        }
        
        /// <summary>
        /// Four separately named image properties rather than a list, so a view binds to each by
        /// name. No member here maps a rank number to one of them.
        /// </summary>
        private string _rankNumPic1 = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/rankNumPic1.png";
        public string rankNumPic1
        {
            set
            {
                if (_rankNumPic1 != value)
                {
                    Set("rankNumPic1", ref _rankNumPic1, value);
                }
            }
            get
            {
                return _rankNumPic1;
            }
        }

        private string _rankNumPic2 = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/rankNumPic2.png";
        public string rankNumPic2
        {
            set
            {
                if (_rankNumPic2 != value)
                {
                    Set("rankNumPic2", ref _rankNumPic2, value);
                }
            }
            get
            {
                return _rankNumPic2;
            }
        }

        private string _rankNumPic3 = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/rankNumPic3.png";
        public string rankNumPic3
        {
            set
            {
                if (_rankNumPic3 != value)
                {
                    Set("rankNumPic3", ref _rankNumPic3, value);
                }
            }
            get
            {
                return _rankNumPic3;
            }
        }

        private string _rankNumPic4 = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/rankNumPic4.png";
        public string rankNumPic4
        {
            set
            {
                if (_rankNumPic4 != value)
                {
                    Set("rankNumPic4", ref _rankNumPic4, value);
                }
            }
            get
            {
                return _rankNumPic4;
            }
        }

        private string _bottomBkPic = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/bottomBkPic.png";
        public string bottomBkPic
        {
            set
            {
                if (_bottomBkPic != value)
                {
                    Set("bottomBkPic", ref _bottomBkPic, value);
                }
            }
            get
            {
                return _bottomBkPic;
            }
        }

        private string _anchorDefaultPicBig = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/anchorDefaultPicBig.png";
        public string anchorDefaultPicBig
        {
            set
            {
                if (_anchorDefaultPicBig != value)
                {
                    Set("anchorDefaultPicBig", ref _anchorDefaultPicBig, value);
                }
            }
            get
            {
                return _anchorDefaultPicBig;
            }
        }

        private string _anchorDefaultPicSmall = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/anchorDefaultPicSmall.png";
        public string anchorDefaultPicSmall
        {
            set
            {
                if (_anchorDefaultPicSmall != value)
                {
                    Set("anchorDefaultPicSmall", ref _anchorDefaultPicSmall, value);
                }
            }
            get
            {
                return _anchorDefaultPicSmall;
            }
        }

        private string _anchorLiving = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/anchorLiving.png";
        public string anchorLiving
        {
            set
            {
                if (_anchorLiving != value)
                {
                    Set("anchorLiving", ref _anchorLiving, value);
                }
            }
            get
            {
                return _anchorLiving;
            }
        }

        /// <summary>
        /// Same property names as the H5 skin's close images, but different packaged files.
        /// </summary>
        private string _closeBtnNormal = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/closeBtnNormal.png";
        public string closeBtnNormal
        {
            set
            {
                if (_closeBtnNormal != value)
                {
                    Set("closeBtnNormal", ref _closeBtnNormal, value);
                }
            }
            get
            {
                return _closeBtnNormal;
            }
        }

        private string _closeBtnHover = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/closeBtnHover.png";
        public string closeBtnHover
        {
            set
            {
                if (_closeBtnHover != value)
                {
                    Set("closeBtnHover", ref _closeBtnHover, value);
                }
            }
            get
            {
                return _closeBtnHover;
            }
        }

        private string _closeBtnClick = "pack://application:,,,/Zenterix.WatchFrame.RankingView;Component/Resources/closeBtnClick.png";
        public string closeBtnClick
        {
            set
            {
                if (_closeBtnClick != value)
                {
                    Set("closeBtnClick", ref _closeBtnClick, value);
                }
            }
            get
            {
                return _closeBtnClick;
            }
        }

        /// <summary>
        /// Same #AARRGGBB string form as the other colours, stored without validation.
        /// </summary>
        private string _scrollbarColor = "#FFa6a6a6";
        public string scrollbarColor
        {
            set
            {
                if (_scrollbarColor != value)
                {
                    Set("scrollbarColor", ref _scrollbarColor, value);
                }
            }
            get
            {
                return _scrollbarColor;
            }
        }

        /// <summary>
        /// Copies nDefaultBoderWidth, 14, at construction. Later changes to the static do not reach
        /// existing instances.
        /// </summary>
        private int _boderWidth = nDefaultBoderWidth;
        public int boderWidth
        {
            set
            {
                if (_boderWidth != value)
                {
                    Set("boderWidth", ref _boderWidth, value);
                }
            }
            get
            {
                return _boderWidth;
            }
        }
    }

    //用于DIYDataCache请求DIY数据的上下文参数
    public class DIYRequestExtraParam: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Only stores a key and a flag with change notification. sKey starts as an empty string
        /// and bCallFromAnchor as false until set.
        /// </summary>
        private string _sKey = "";
        public string sKey
        {
            set
            {
                if (_sKey != value)
                {
                    Set("sKey", ref _sKey, value);
                }
            }
            get
            {
                return _sKey;
            }
        }

        private bool _bCallFromAnchor = false;
        public bool bCallFromAnchor
        {
            set
            {
                if (_bCallFromAnchor != value)
                {
                    Set("bCallFromAnchor", ref _bCallFromAnchor, value);
                }
            }
            get
            {
                return _bCallFromAnchor;
            }
        }
    }
    //DIY数据资源缓存
    public class RankingViewDIYDataCache: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Starts empty and non-null. Replacing the whole list raises PropertyChanged here, while
        /// adding activities raises only the collection's CollectionChanged.
        /// </summary>
        private ObservableCollection<ActivityDIYData> _vActivityDIYList = new ObservableCollection<ActivityDIYData>();
        public ObservableCollection<ActivityDIYData> vActivityDIYList
        {
            set
            {
                 if (_vActivityDIYList != value)
            	{
                	    Set("vActivityDIYList", ref _vActivityDIYList, value);
            	}
        	}
        	get
        	{
                return _vActivityDIYList;
        	}
        }

        /// <summary>
        /// Starts at 0 and is only stored here. Nothing in this class increments it or compares it
        /// with anything.
        /// </summary>
        private int _tickCount = 0;
        public int tickCount
        {
            set
            {
                if (_tickCount != value)
                {
                    Set("tickCount", ref _tickCount, value);
                }
            }
            get
            {
                return _tickCount;
            }
        }
    }

    //单个榜单的视图数据
    public class RankingViewDataSingle: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Each RankingViewDataSingle starts with its own fresh activity, so bindings through
        /// activityDIYData reach its default skins and entry icon without null checks.
        /// </summary>
        private ActivityDIYData _activityDIYData = new ActivityDIYData();
        public ActivityDIYData activityDIYData
        {
            set
            {
                 if (_activityDIYData != value)
            	{
                	    Set("activityDIYData", ref _activityDIYData, value);
            	}
        	}
        	get
        	{
                return _activityDIYData;
        	}
        }

        /// <summary>
        /// The anchor's own row, separate from the ranked list. It starts as a new RankingViewData
        /// with default values.
        /// </summary>
        private RankingViewData _anchorRankInfo= new RankingViewData();
        public RankingViewData anchorRankInfo
        {
            set
            {
                if (_anchorRankInfo != value)
                {
                    Set("anchorRankInfo", ref _anchorRankInfo, value);
                }
            }
            get
            {
                return _anchorRankInfo;
            }
        }

        /// <summary>
        /// Ranked rows start as an empty, non-null collection. Row clicks in the view read a
        /// RankingViewData from each item, so items must be of that type.
        /// </summary>
        private ObservableCollection<RankingViewData> _vAnchorRankList = new ObservableCollection<RankingViewData>();
        public ObservableCollection<RankingViewData> vAnchorRankList
        {
            set
            {
                if (_vAnchorRankList != value)
                {
                    Set("vAnchorRankList", ref _vAnchorRankList, value);
                }
            }
            get
            {
                return _vAnchorRankList;
            }
        }
    }
}
