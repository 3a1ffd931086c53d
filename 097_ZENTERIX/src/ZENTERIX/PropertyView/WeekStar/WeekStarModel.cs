/*
 * Bindable item models for the week-star lists: WeekStarUser holds a ranked anchor entry, and
 * WeekStarBestUser holds an entry paired with a prop's name, image and count. Each property setter
 * passes its own name, backing field and value to base.Set from ViewModelBase. lTid, lSid and
 * propId are plain public fields that code such as the panels' jump handlers reads directly.
 */
using BelvaTra.UILibrary.Helper;
using System.Windows.Media.Imaging;

namespace Zenterix.PropertyView.WeekStar
{
    /// <summary>
    /// One ranked row. The panels compare iRank to 3 to decide whether the row is clickable, and
    /// they read lTid, lSid and lPid to jump.
    /// </summary>
    internal class WeekStarUser : ViewModelBase
    {
        private int _iRank = 0;
        /// <summary>
        /// Defaults to a single space rather than null, and the tooltip of a lower-ranked row shows
        /// this value.
        /// </summary>
        private string _sNick = " ";
        /// <summary>
        /// The panels read zero as no anchor on the list. A nonzero lPid with a zero lTid is
        /// reported as an anchor who is not live.
        /// </summary>
        private long _lPid = 0;
        private int _iCount = 0;
        private string _sImage;
        /// <summary>
        /// These three flags start as true, false and false, and nothing in these classes changes
        /// them after construction.
        /// </summary>
        private bool _bIsPropNull = true;
        private bool _bIsUserUnNull = false;
        private bool _bIsLiveing = false;
        /// <summary>
        /// 主播Tid
        /// </summary>
        public long lTid;
        /// <summary>
        /// 主播Sid
        /// </summary>
        public long lSid;

        public int iRank
        {
            get { return this._iRank; }
            set { base.Set<int>("iRank", ref this._iRank, value); }
        }

        public long lPid
        {
            get { return this._lPid; }
            set { base.Set<long>("lPid", ref this._lPid, value); }
        }

        public int iCount
        {
            get { return this._iCount; }
            set { base.Set<int>("iCount", ref this._iCount, value); }
        }

        public string sNick
        {
            get { return this._sNick; }
            set { base.Set<string>("sNick", ref this._sNick, value); }
        }

        public string sImage
        {
            get { return this._sImage; }
            set { base.Set<string>("sImage", ref this._sImage, value); }
        }

        public bool bIsPropNull
        {
            get { return this._bIsPropNull; }
            set { base.Set<bool>("bIsPropNull", ref this._bIsPropNull, value); }
        }

        public bool bIsUserUnNull
        {
            get { return this._bIsUserUnNull; }
            set { base.Set<bool>("bIsUserUnNull", ref this._bIsUserUnNull, value); }
        }

        public bool bIsLiveing
        {
            get { return this._bIsLiveing; }
            set { base.Set<bool>("bIsLiveing", ref this._bIsLiveing, value); }
        }
    }

    /// <summary>
    /// Entry in the best list, carrying the prop's id, name and image alongside the anchor fields.
    /// WeekstarBest reads lTid, lSid and lPid from it.
    /// </summary>
    internal class WeekStarBestUser : ViewModelBase
    {
        private long _lPid = 0;
        private string _sPropName = " ";
        private int _iCount = 0;
        private BitmapImage _sPropImage;
        private string _sImage;
        private bool _bIsPropNull = true;
        private bool _bIsUserUnNull = false;
        private bool _bIsLiveing = false;
        public long propId;
        /// <summary>
        /// 主播Tid
        /// </summary>
        public long lTid;
        /// <summary>
        /// 主播Sid
        /// </summary>
        public long lSid;
        /// <summary>
        /// 主播Nick
        /// </summary>
        private string _sNick = " ";

        public long lPid
        {
            get { return this._lPid; }
            set { base.Set<long>("lPid", ref this._lPid, value); }
        }

        public int iCount
        {
            get { return this._iCount; }
            set { base.Set<int>("iCount", ref this._iCount, value); }
        }

        public BitmapImage sPropImage
        {
            get { return this._sPropImage; }
            set { base.Set<BitmapImage>("sPropImage", ref this._sPropImage, value); }
        }

        public string sPropName
        {
            get { return this._sPropName; }
            set { base.Set<string>("sPropName", ref this._sPropName, value); }
        }

        public string sNick
        {
            get { return this._sNick; }
            set { base.Set<string>("sNick", ref this._sNick, value); }
        }

        public string sImage
        {
            get { return this._sImage; }
            set { base.Set<string>("sImage", ref this._sImage, value); }
        }

        public bool bIsPropNull
        {
            get { return this._bIsPropNull; }
            set { base.Set<bool>("bIsPropNull", ref this._bIsPropNull, value); }
        }

        public bool bIsUserUnNull
        {
            get { return this._bIsUserUnNull; }
            set { base.Set<bool>("bIsUserUnNull", ref this._bIsUserUnNull, value); }
        }

        public bool bIsLiveing
        {
            get { return this._bIsLiveing; }
            set { base.Set<bool>("bIsLiveing", ref this._bIsLiveing, value); }
        }
    }
}
