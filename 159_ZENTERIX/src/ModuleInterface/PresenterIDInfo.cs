/*
 * Carries nine identifiers and flags as a JCE struct: seven 64-bit numbers and two booleans.
 * WriteTo serializes them under tags 0 through 8 and ReadFrom reads them back under the same tags,
 * while Display produces a readable dump. A fresh instance has every number at 0 and both booleans
 * at true, and ReadFrom keeps those defaults when the matching tag is missing from the input.
 */
namespace ModuleInterface
{
    public sealed class PresenterIDInfo : Wup.Jce.JceStruct
    {
        private long _lUid = 0L;
        private long _lTid = 0L;
        private long _lSid = 0L;
        private long _lRoomId = 0L;
        private long _lYYIM = 0L;
        /// <summary>
        /// Starts true rather than false, so an instance built locally, or decoded from input that
        /// lacks tag 5, reports bHasVideo as true.
        /// </summary>
        private bool _bHasVideo = true;
        private long _lSourceType = 0L;
        private long _lGameId = 0L;
        /// <summary>
        /// Also defaults to true, so input missing tag 8 leaves bIsLiving true.
        /// </summary>
        private bool _bIsLiving = true;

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

        public long lRoomId
        {
            get
            {
                return this._lRoomId;
            }
            set
            {
                this._lRoomId = value;
            }
        }

        public long lYYIM
        {
            get
            {
                return this._lYYIM;
            }
            set
            {
                this._lYYIM = value;
            }
        }

        public bool bHasVideo
        {
            get
            {
                return this._bHasVideo;
            }
            set
            {
                this._bHasVideo = value;
            }
        }

        public long lSourceType
        {
            get
            {
                return this._lSourceType;
            }
            set
            {
                this._lSourceType = value;
            }
        }

        public long lGameId
        {
            get
            {
                return this._lGameId;
            }
            set
            {
                this._lGameId = value;
            }
        }

        public bool bIsLiving
        {
            get
            {
                return this._bIsLiving;
            }
            set
            {
                this._bIsLiving = value;
            }
        }

        /// <summary>
        /// Tags run 0 to 8 in property order. Adding a field means giving it tag 9 in both WriteTo
        /// and ReadFrom, so the existing tags keep their meaning for peers that already use them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.lRoomId, 3);
            _os.Write(this.lYYIM, 4);
            _os.Write(this.bHasVideo, 5);
            _os.Write(this.lSourceType, 6);
            _os.Write(this.lGameId, 7);
            _os.Write(this.bIsLiving, 8);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reads tag by tag, passing each field's current value in. Decoding a partial message
            // into a reused instance therefore mixes the new values with old ones, and a new
            // instance falls back to its defaults.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.lRoomId = _is.Read(this.lRoomId, 3, false);
            this.lYYIM = _is.Read(this.lYYIM, 4, false);
            this.bHasVideo = _is.Read(this.bHasVideo, 5, false);
            this.lSourceType = _is.Read(this.lSourceType, 6, false);
            this.lGameId = _is.Read(this.lGameId, 7, false);
            this.bIsLiving = _is.Read(this.bIsLiving, 8, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.lUid, "lUid").Display(this.lTid, "lTid").Display(this.lSid, "lSid").Display(this.lRoomId, "lRoomId").Display(this.lYYIM, "lYYIM").Display(this.bHasVideo, "bHasVideo").Display(this.lSourceType, "lSourceType").Display(this.lGameId, "lGameId").Display(this.bIsLiving, "bIsLiving");
        }
    }
}
