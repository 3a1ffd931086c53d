/*
 * Supplies the colours, image URIs and layout numbers for a DIY ranking view as bindable
 * properties, each filled with a default. Colour strings use the #AARRGGBB form, so every colour
 * default here begins with FF and is fully opaque. The integer defaults are copied from public
 * static fields as each instance is built, so those statics act as adjustable templates while each
 * instance keeps its own values afterwards.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class RankingViewDIYResourceData : ViewModelBase
    {
        /// <summary>
        /// Every setter passes the property name to Set as a string literal, so renaming a property
        /// without editing its literal leaves Set receiving the old name.
        /// </summary>
        public string nickColor { get => _nickColor; 
            set => Set("nickColor", ref _nickColor, value); }

        public string unitNameColor { get => _unitNameColor; 
            set => Set("unitNameColor", ref _unitNameColor, value); }

        public string unitNumColor { get => _unitNumColor; 
            set => Set("unitNumColor", ref _unitNumColor, value); }

        public string coreName { get => _coreName;
            set => Set("coreName", ref _coreName, value); }

        public string rankHeaderColor { get => _rankHeaderColor; 
            set => Set("rankHeaderColor", ref _rankHeaderColor, value); }

        public string rankNumColor  { get => _rankNumColor; 
            set => Set("rankNumColor", ref _rankNumColor, value); }

        public string rankNickColor  { get => _rankNickColor; 
            set => Set("rankNickColor", ref _rankNickColor, value); }

        public string rankValColor  { get => _rankValColor; 
            set => Set("rankValColor", ref _rankValColor, value); }

        public string bkPic  { get => _bkPic; 
            set => Set("bkPic", ref _bkPic, value); }

        /// <summary>
        /// headerHeight, shaderBegPosY, anchorBegPosY, rankBegPosY and boderWidth are the only
        /// integer properties, and their defaults come from the static fields at the end of the
        /// class rather than from literals.
        /// </summary>
        public int headerHeight { get => _headerHeight; 
            set => Set("headerHeight", ref _headerHeight, value); }

        public int shaderBegPosY { get => _shaderBegPosY; 
            set => Set("shaderBegPosY", ref _shaderBegPosY, value); }

        public string shaderPic  { get => _shaderPic; 
            set => Set("shaderPic", ref _shaderPic, value); }

        public string anchorBkPic { get => _anchorBkPic; 
            set => Set("anchorBkPic", ref _anchorBkPic, value); }

        public int anchorBegPosY { get => _anchorBegPosY; 
            set => Set("anchorBegPosY", ref _anchorBegPosY, value); }

        public string rankBkPic  { get => _rankBkPic; 
            set => Set("rankBkPic", ref _rankBkPic, value); }

        public int rankBegPosY { get => _rankBegPosY; 
            set => Set("rankBegPosY", ref _rankBegPosY, value); }

        public string rankBkEmptyPic  { get => _rankBkEmptyPic; 
            set => Set("rankBkEmptyPic", ref _rankBkEmptyPic, value); }

        /// <summary>
        /// The four rank number images are separate properties with suffixes 1 to 4; with no
        /// collection or indexer over them, choosing one by rank means naming the matching
        /// property.
        /// </summary>
        public string rankNumPic1  { get => _rankNumPic1; 
            set => Set("rankNumPic1", ref _rankNumPic1, value); }

        public string rankNumPic2  { get => _rankNumPic2; 
            set => Set("rankNumPic2", ref _rankNumPic2, value); }

        public string rankNumPic3  { get => _rankNumPic3; 
            set => Set("rankNumPic3", ref _rankNumPic3, value); }

        public string rankNumPic4  { get => _rankNumPic4; 
            set => Set("rankNumPic4", ref _rankNumPic4, value); }

        public string bottomBkPic  { get => _bottomBkPic; 
            set => Set("bottomBkPic", ref _bottomBkPic, value); }

        /// <summary>
        /// The big and small default anchor images are independent URIs, so setting one leaves the
        /// other at its own default.
        /// </summary>
        public string anchorDefaultPicBig { get => _anchorDefaultPicBig; 
            set => Set("anchorDefaultPicBig", ref _anchorDefaultPicBig, value); }

        public string anchorDefaultPicSmall { get => _anchorDefaultPicSmall; 
            set => Set("anchorDefaultPicSmall", ref _anchorDefaultPicSmall, value); }

        public string anchorLiving  { get => _anchorLiving; 
            set => Set("anchorLiving", ref _anchorLiving, value); }

        /// <summary>
        /// Each close button state has its own image, so a restyle that sets only closeBtnNormal
        /// keeps the bundled hover and click images.
        /// </summary>
        public string closeBtnNormal  { get => _closeBtnNormal; 
            set => Set("closeBtnNormal", ref _closeBtnNormal, value); }

        public string closeBtnHover  { get => _closeBtnHover; 
            set => Set("closeBtnHover", ref _closeBtnHover, value); }

        public string closeBtnClick  { get => _closeBtnClick; 
            set => Set("closeBtnClick", ref _closeBtnClick, value); }

        public string scrollbarColor  { get => _scrollbarColor; 
            set => Set("scrollbarColor", ref _scrollbarColor, value); }

        /// <summary>
        /// boderWidth uses the same spelling in the property and in the string passed to Set, and
        /// anything bound by name has to use that spelling too.
        /// </summary>
        public int boderWidth { get => _boderWidth; 
            set => Set("boderWidth", ref _boderWidth, value);
        }


        /// <summary>
        /// Every string field gets a non-null value here, so a new instance exposes no null colour
        /// or URI until a caller assigns one.
        /// </summary>
        private string _nickColor = "#FF333333";
        private string _unitNameColor = "#FF4d4d4d";
        private string _unitNumColor = "#FF4d4d4d";
        /// <summary>
        /// Unlike the other string defaults, this one is a text label rather than a colour or a
        /// URI.
        /// </summary>
        private string _coreName = "核心数值";
        private string _rankHeaderColor = "#FF4c4c4c";
        private string _rankNumColor = "#FF000000";
        private string _rankNickColor = "#FF333333";
        private string _rankValColor = "#FF333333";
        /// <summary>
        /// Pack URIs point to embedded resources in the Zenterix.RoomExtra assembly. Renaming or
        /// moving a PNG under Resources/DIYActivity breaks the default for that image.
        /// </summary>
        private string _bkPic = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/bkPic.png";
        /// <summary>
        /// Static fields are initialised before any instance exists, so although they are declared
        /// further down, _headerHeight reads 190 here; if nDefaultHeaderHeight is later set to 200,
        /// instances built afterwards start at 200 while earlier ones keep 190.
        /// </summary>
        private int _headerHeight = nDefaultHeaderHeight;
        private int _shaderBegPosY = nShaderBegPosY;
        private string _shaderPic = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/shaderPic.png";
        private string _anchorBkPic = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/anchorBkPic.png";
        private int _anchorBegPosY = nDefaultAnchorInfoYPos;
        private string _rankBkPic = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/rankBkPic.png";
        private int _rankBegPosY = nDefaultRankListHeaderYPos;
        private string _rankBkEmptyPic = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/rankBkEmptyPic.png";
        private string _rankNumPic1 = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/rankNumPic1.png";
        private string _rankNumPic2 = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/rankNumPic2.png";
        private string _rankNumPic3 = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/rankNumPic3.png";
        private string _rankNumPic4 = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/rankNumPic4.png";
        private string _bottomBkPic = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/bottomBkPic.png";
        private string _anchorDefaultPicBig = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/anchorDefaultPicBig.png";
        private string _anchorDefaultPicSmall = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/anchorDefaultPicSmall.png";
        private string _anchorLiving = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/anchorLiving.png";
        private string _closeBtnNormal = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/closeBtnNormal.png";
        private string _closeBtnHover = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/closeBtnHover.png";
        private string _closeBtnClick = "pack://application:,,,/Zenterix.RoomExtra;Component/Resources/DIYActivity/closeBtnClick.png";
        private string _scrollbarColor = "#FFa6a6a6";
        private int _boderWidth = nDefaultBoderWidth;

        /// <summary>
        /// These statics are public and writable rather than const, so any code can change them at
        /// run time, and a change reaches only instances created afterwards, because each instance
        /// copies the value in its field initializer.
        /// </summary>
        public static int nDefaultBoderWidth = 14;
        /// <summary>
        /// Unlike the other statics, nSrollBarWidth backs no instance field here, so whoever reads
        /// it gets the current static value directly.
        /// </summary>
        public static int nSrollBarWidth = 12;
        public static int nDefaultHeaderHeight = 190;
        public static int nShaderBegPosY = 174;
        public static int nDefaultAnchorInfoYPos = 82;
        public static int nDefaultRankListHeaderYPos = 75;
    }
}
