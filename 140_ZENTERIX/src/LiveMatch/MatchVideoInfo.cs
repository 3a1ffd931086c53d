/*
 * Describes one video entry as a Jce struct: two longs, five strings and a nested
 * ZENTERIX.VideoInfo. Its tags are 0 and then 2 to 8; tag 1 is neither written nor read. The other
 * tags must keep their numbers for data already written to read back into the right fields.
 * MatchScheduleInfo and RecommendMatchVideoInfo each hold lists of it.
 */
using System.Text;
using Wup.Jce;
namespace LiveMatch
{
    /// <summary>
    /// Strings start as "", both longs as 0, and tVideo as null.
    /// </summary>
    public sealed class MatchVideoInfo : Wup.Jce.JceStruct 
    {
        private long _lVideoId;
        public long lVideoId
        {
            get
            {
                return this._lVideoId;
            }
            set
            {
                this._lVideoId = value;
            }
        }
        private string _sVideoTitle = "";
        public string sVideoTitle
        {
            get
            {
                return this._sVideoTitle;
            }
            set
            {
                this._sVideoTitle = value;
            }
        }
        /// <summary>
        /// sDuration is a string, not a number, so no arithmetic or validation is applied to it
        /// here.
        /// </summary>
        private string _sDuration = "";
        public string sDuration
        {
            get
            {
                return this._sDuration;
            }
            set
            {
                this._sDuration = value;
            }
        }
        private string _sCoverUrl = "";
        public string sCoverUrl
        {
            get
            {
                return this._sCoverUrl;
            }
            set
            {
                this._sCoverUrl = value;
            }
        }
        private long _lPlayNums;
        public long lPlayNums
        {
            get
            {
                return this._lPlayNums;
            }
            set
            {
                this._lPlayNums = value;
            }
        }
        private string _sMatchTitle = "";
        public string sMatchTitle
        {
            get
            {
                return this._sMatchTitle;
            }
            set
            {
                this._sMatchTitle = value;
            }
        }
        /// <summary>
        /// The nested ZENTERIX.VideoInfo has no initializer and may remain null after ReadFrom when
        /// tag 7 is absent.
        /// </summary>
        public ZENTERIX.VideoInfo tVideo
        {
            get;
            set;
        }
        private string _sVideoUrl = "";
        public string sVideoUrl
        {
            get
            {
                return this._sVideoUrl;
            }
            set
            {
                this._sVideoUrl = value;
            }
        }
        /// <summary>
        /// Writes eight fields: lVideoId at tag 0, then tags 2 to 8 in order, with tVideo as a
        /// nested struct at tag 7.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._lVideoId, 0);
            _os.Write(this._sVideoTitle, 2, true);
            _os.Write(this._sDuration, 3, true);
            _os.Write(this._sCoverUrl, 4, true);
            _os.Write(this._lPlayNums, 5);
            _os.Write(this._sMatchTitle, 6, true);
            _os.Write(this.tVideo, 7);
            _os.Write(this._sVideoUrl, 8, true);
        }
        
        /// <summary>
        /// Reads the same eight tags as optional, skipping tag 1 just as WriteTo does. lVideoId and
        /// lPlayNums use the long overload to match how they were written.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._lVideoId = _is.Read(this._lVideoId, 0, false);
            this._sVideoTitle = _is.Read(this._sVideoTitle, 2, false);
            this._sDuration = _is.Read(this._sDuration, 3, false);
            this._sCoverUrl = _is.Read(this._sCoverUrl, 4, false);
            this._lPlayNums = _is.Read(this._lPlayNums, 5, false);
            this._sMatchTitle = _is.Read(this._sMatchTitle, 6, false);
            this.tVideo = (ZENTERIX.VideoInfo)(object)_is.Read(this.tVideo, 7, false);
            this._sVideoUrl = _is.Read(this._sVideoUrl, 8, false);
        }
        
        /// <summary>
        /// Prints the eight fields by property name; no entry appears for tag 1.
        /// </summary>
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lVideoId, "lVideoId");
            _ds.Display(this._sVideoTitle, "sVideoTitle");
            _ds.Display(this._sDuration, "sDuration");
            _ds.Display(this._sCoverUrl, "sCoverUrl");
            _ds.Display(this._lPlayNums, "lPlayNums");
            _ds.Display(this._sMatchTitle, "sMatchTitle");
            _ds.Display(this.tVideo, "tVideo");
            _ds.Display(this._sVideoUrl, "sVideoUrl");
        }
    }
}
