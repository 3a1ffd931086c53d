/*
 * Describes one video stream in twelve fields for the Jce encoding: iAppid, three long ids, a
 * stream name, a nested VolumeParam, iIsHEVCSupport, bIsH265, bNeedVideo, lUid, sCdnFlv and
 * iStreamType. WriteTo emits them under tags 0 to 11 in declaration order, ReadFrom decodes the
 * same tags, and Display prints each by name. StartProcessParam embeds an instance under its tag
 * 2.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class VideoStreamParam : JceStruct
    {
        private int _iAppid;

        private long _lPid;

        private long _lTid;

        private long _lSid;

        private string _sStreamName = "";

        private int _iIsHEVCSupport;

        /// <summary>
        /// Declared int despite the b prefix, so it is encoded, read and displayed as an int rather
        /// than a bool.
        /// </summary>
        private int _bIsH265;

        /// <summary>
        /// Starts true. The other numbers start at 0 and the strings start empty, and these are
        /// what ReadFrom leaves on a new instance for absent tags.
        /// </summary>
        private bool _bNeedVideo = true;

        private long _lUid;

        private string _sCdnFlv = "";

        private int _iStreamType;

        public int iAppid
        {
            get
            {
                return this._iAppid;
            }
            set
            {
                this._iAppid = value;
            }
        }

        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }

        public long lTid
        {
            get
            {
                return this._lTid;
            }
            set
            {
                this._lTid = value;
            }
        }

        public long lSid
        {
            get
            {
                return this._lSid;
            }
            set
            {
                this._lSid = value;
            }
        }

        public string sStreamName
        {
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }

        /// <summary>
        /// No initializer, so it is null until assigned or decoded from tag 5.
        /// </summary>
        public VolumeParam volume { get; set; }

        public int iIsHEVCSupport
        {
            get
            {
                return this._iIsHEVCSupport;
            }
            set
            {
                this._iIsHEVCSupport = value;
            }
        }

        public int bIsH265
        {
            get
            {
                return this._bIsH265;
            }
            set
            {
                this._bIsH265 = value;
            }
        }

        public bool bNeedVideo
        {
            get
            {
                return this._bNeedVideo;
            }
            set
            {
                this._bNeedVideo = value;
            }
        }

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

        public string sCdnFlv
        {
            get
            {
                return this._sCdnFlv;
            }
            set
            {
                this._sCdnFlv = value;
            }
        }

        public int iStreamType
        {
            get
            {
                return this._iStreamType;
            }
            set
            {
                this._iStreamType = value;
            }
        }

        /// <summary>
        /// Tags 0 to 11 here must stay equal to those in ReadFrom, since decoding looks fields up
        /// by tag number.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAppid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            _os.Write(this.sStreamName, 4, false);
            _os.Write(this.volume, 5);
            _os.Write(this.iIsHEVCSupport, 6);
            _os.Write(this.bIsH265, 7);
            _os.Write(this.bNeedVideo, 8);
            _os.Write(this.lUid, 9);
            _os.Write(this.sCdnFlv, 10, false);
            _os.Write(this.iStreamType, 11);
        }

        /// <summary>
        /// Reads fields in ascending tag order, matching WriteTo, and each Read falls back to the
        /// current value when its tag is missing. For example, input holding only tags 0 and 4,
        /// decoded into a new instance, yields those two values, volume null, bNeedVideo true, and
        /// everything else 0 or empty.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            this.iAppid = _is.Read(this.iAppid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lTid = _is.Read(this.lTid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.sStreamName = _is.Read(this.sStreamName, 4, false);
            // The cast throws InvalidCastException if Read returns a non-null object that is not a
            // VolumeParam; a null result passes through.
            this.volume = (VolumeParam)_is.Read(this.volume, 5, false);
            this.iIsHEVCSupport = _is.Read(this.iIsHEVCSupport, 6, false);
            this.bIsH265 = _is.Read(this.bIsH265, 7, false);
            this.bNeedVideo = _is.Read(this.bNeedVideo, 8, false);
            this.lUid = _is.Read(this.lUid, 9, false);
            this.sCdnFlv = _is.Read(this.sCdnFlv, 10, false);
            this.iStreamType = _is.Read(this.iStreamType, 11, false);
        }

        /// <summary>
        /// Prints the twelve fields in tag order through one JceDisplayer bound to the
        /// StringBuilder and indentation level.
        /// </summary>
        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iAppid, "iAppid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.volume, "volume");
            _ds.Display(this.iIsHEVCSupport, "iIsHEVCSupport");
            _ds.Display(this.bIsH265, "bIsH265");
            _ds.Display(this.bNeedVideo, "bNeedVideo");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sCdnFlv, "sCdnFlv");
            _ds.Display(this.iStreamType, "iStreamType");
        }
    }
}
