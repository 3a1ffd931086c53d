/*
 * Holds one video stream's settings as a Jce struct: twelve fields keyed by tags 0 to 11, with the
 * volume held in a nested VolumeParam at tag 5. WriteTo and ReadFrom walk the same tags in the
 * same order, and Display prints the same fields under their property names. Adding or renumbering
 * a field therefore means changing all three methods together. Fields start at zero or empty
 * strings, bNeedVideo starts true, and volume stays null until something assigns it.
 */
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class VideoStreamParam : JceStruct
    {
        public VideoStreamParam()
        {
        }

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
        /// Auto-property with no initializer, so it is null on a new instance until a caller or
        /// ReadFrom assigns it.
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

        /// <summary>
        /// Despite its prefix this is an int, and it is written and read at tag 7 through the int
        /// overloads.
        /// </summary>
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

        /// <summary>
        /// Backed by a field that starts true, so a fresh instance asks for video unless told
        /// otherwise.
        /// </summary>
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
        /// Writes each property under its fixed tag. The two string fields pass an extra true
        /// argument to the string overload. Volume is cast to JceStruct so that the nested-struct
        /// overload is chosen.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAppid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            _os.Write(this.sStreamName, 4, true);
            _os.Write((JceStruct)this.volume, 5);
            _os.Write(this.iIsHEVCSupport, 6);
            _os.Write(this.bIsH265, 7);
            _os.Write(this.bNeedVideo, 8);
            _os.Write(this.lUid, 9);
            _os.Write(this.sCdnFlv, 10, true);
            _os.Write(this.iStreamType, 11);
        }

        /// <summary>
        /// Each read passes the property's current value as the default and false as the required
        /// flag. A stream lacking a tag therefore keeps the value already held: an incoming message
        /// without tag 8 leaves bNeedVideo at true on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iAppid = _is.Read(this.iAppid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lTid = _is.Read(this.lTid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.sStreamName = _is.Read(this.sStreamName, 4, false);
            // The generic read returns an object, hence the cast back to VolumeParam; the current
            // volume is passed in as the default.
            this.volume = (VolumeParam)_is.Read<VolumeParam>(this.volume, 5, false);
            this.iIsHEVCSupport = _is.Read(this.iIsHEVCSupport, 6, false);
            this.bIsH265 = _is.Read(this.bIsH265, 7, false);
            this.bNeedVideo = _is.Read(this.bNeedVideo, 8, false);
            this.lUid = _is.Read(this.lUid, 9, false);
            this.sCdnFlv = _is.Read(this.sCdnFlv, 10, false);
            this.iStreamType = _is.Read(this.iStreamType, 11, false);
        }

        /// <summary>
        /// Appends every field to the builder through a JceDisplayer at the given indent level, in
        /// tag order, and prints the nested volume through the generic overload.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iAppid, "iAppid");
            jceDisplayer.Display(this.lPid, "lPid");
            jceDisplayer.Display(this.lTid, "lTid");
            jceDisplayer.Display(this.lSid, "lSid");
            jceDisplayer.Display(this.sStreamName, "sStreamName");
            jceDisplayer.Display<VolumeParam>(this.volume, "volume");
            jceDisplayer.Display(this.iIsHEVCSupport, "iIsHEVCSupport");
            jceDisplayer.Display(this.bIsH265, "bIsH265");
            jceDisplayer.Display(this.bNeedVideo, "bNeedVideo");
            jceDisplayer.Display(this.lUid, "lUid");
            jceDisplayer.Display(this.sCdnFlv, "sCdnFlv");
            jceDisplayer.Display(this.iStreamType, "iStreamType");
        }

        private int _iAppid;

        private long _lPid;

        private long _lTid;

        private long _lSid;

        /// <summary>
        /// Both string fields start as empty strings, so reading them before any assignment yields
        /// empty text, not null.
        /// </summary>
        private string _sStreamName = "";

        private int _iIsHEVCSupport;

        private int _bIsH265;

        private bool _bNeedVideo = true;

        private long _lUid;

        private string _sCdnFlv = "";

        private int _iStreamType;
    }
}
