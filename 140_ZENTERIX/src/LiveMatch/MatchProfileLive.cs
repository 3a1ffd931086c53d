/*
 * Describes one profile entry as a Jce struct under tags 0 to 10: two long values, several
 * strings, three ints and a nested LiveBase.LiveInfoCommon. WriteTo and ReadFrom walk the same
 * tags in the same order, and Display prints the same fields by name. Adding a field therefore
 * means adding it to all three with one new tag number. MatchScheduleInfo nests an instance of
 * this type at its tag 21.
 */
using System.Text;
using Wup.Jce;
namespace LiveMatch
{
    /// <summary>
    /// String backing fields start as "" and numbers as 0. tLiveInfo starts null because it is an
    /// auto-property with no initializer.
    /// </summary>
    public sealed class MatchProfileLive : Wup.Jce.JceStruct 
    {
        private long _lUid;
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }
        private string _sNick = "";
        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }
        private string _sAvatar180 = "";
        public string sAvatar180
        {
            get
            {
                return this._sAvatar180;
            }
            set
            {
                this._sAvatar180 = value;
            }
        }
        private long _lProfileRoom;
        public long lProfileRoom
        {
            get
            {
                return this._lProfileRoom;
            }
            set
            {
                this._lProfileRoom = value;
            }
        }
        private string _sPrivateHost = "";
        public string sPrivateHost
        {
            get
            {
                return this._sPrivateHost;
            }
            set
            {
                this._sPrivateHost = value;
            }
        }
        private string _sTitle = "";
        public string sTitle
        {
            get
            {
                return this._sTitle;
            }
            set
            {
                this._sTitle = value;
            }
        }
        private int _iWeight;
        public int iWeight
        {
            get
            {
                return this._iWeight;
            }
            set
            {
                this._iWeight = value;
            }
        }
        private int _iIsLive;
        public int iIsLive
        {
            get
            {
                return this._iIsLive;
            }
            set
            {
                this._iIsLive = value;
            }
        }
        /// <summary>
        /// Nested struct at tag 8, the only member that is neither a number nor a string. Its own
        /// serialization is defined by LiveBase.LiveInfoCommon.
        /// </summary>
        public LiveBase.LiveInfoCommon tLiveInfo
        {
            get;
            set;
        }
        private string _sBanner = "";
        public string sBanner
        {
            get
            {
                return this._sBanner;
            }
            set
            {
                this._sBanner = value;
            }
        }
        private int _iIsBannerShowSchedule;
        public int iIsBannerShowSchedule
        {
            get
            {
                return this._iIsBannerShowSchedule;
            }
            set
            {
                this._iIsBannerShowSchedule = value;
            }
        }
        /// <summary>
        /// Writes eleven values in tag order 0 to 10. lUid and lProfileRoom use the long overload,
        /// and iWeight, iIsLive and iIsBannerShowSchedule use the int one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._sNick, 1, true);
            _os.Write(this._sAvatar180, 2, true);
            _os.Write(this._lProfileRoom, 3);
            _os.Write(this._sPrivateHost, 4, true);
            _os.Write(this._sTitle, 5, true);
            _os.Write(this._iWeight, 6);
            _os.Write(this._iIsLive, 7);
            _os.Write(this.tLiveInfo, 8);
            _os.Write(this._sBanner, 9, true);
            _os.Write(this._iIsBannerShowSchedule, 10);
        }
        
        /// <summary>
        /// Every tag is read as optional, with the field's current value handed in. For example, a
        /// stream lacking tag 9 leaves sBanner as "" on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._lUid = _is.Read(this._lUid, 0, false);
            this._sNick = _is.Read(this._sNick, 1, false);
            this._sAvatar180 = _is.Read(this._sAvatar180, 2, false);
            this._lProfileRoom = _is.Read(this._lProfileRoom, 3, false);
            this._sPrivateHost = _is.Read(this._sPrivateHost, 4, false);
            this._sTitle = _is.Read(this._sTitle, 5, false);
            this._iWeight = _is.Read(this._iWeight, 6, false);
            this._iIsLive = _is.Read(this._iIsLive, 7, false);
            // The nested result comes back as an object and is cast to LiveBase.LiveInfoCommon. A
            // null result passes through the cast unchanged.
            this.tLiveInfo = (LiveBase.LiveInfoCommon)(object)_is.Read(this.tLiveInfo, 8, false);
            this._sBanner = _is.Read(this._sBanner, 9, false);
            this._iIsBannerShowSchedule = _is.Read(this._iIsBannerShowSchedule, 10, false);
        }
        
        /// <summary>
        /// Prints the fields in tag order under their property names, with tLiveInfo handed to
        /// JceDisplayer as a nested value.
        /// </summary>
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "lUid");
            _ds.Display(this._sNick, "sNick");
            _ds.Display(this._sAvatar180, "sAvatar180");
            _ds.Display(this._lProfileRoom, "lProfileRoom");
            _ds.Display(this._sPrivateHost, "sPrivateHost");
            _ds.Display(this._sTitle, "sTitle");
            _ds.Display(this._iWeight, "iWeight");
            _ds.Display(this._iIsLive, "iIsLive");
            _ds.Display(this.tLiveInfo, "tLiveInfo");
            _ds.Display(this._sBanner, "sBanner");
            _ds.Display(this._iIsBannerShowSchedule, "iIsBannerShowSchedule");
        }
    }
}
