/*
 * Carries a barrage request as a tagged record. WriteTo writes seven fields under tags 0 to 6, and
 * ReadFrom reads them back under the same tags, so the two methods must stay in step with each
 * other and with any peer that decodes the bytes. Display renders the same fields as text under
 * their property names. The two struct-typed fields, tUserId and tBarrage, are auto-properties
 * that start out null, while the long fields start at zero.
 */
namespace ZENTERIX
{
    public sealed class SendOnTVBarrageReq : Wup.Jce.JceStruct
    {
        public UserId tUserId
        {
            get;
            set;
        }

        private long _lTid;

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

        private long _lSid;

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

        private long _lPid;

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

        private long _lOnTVId;

        public long lOnTVId
        {
            get
            {
                return this._lOnTVId;
            }

            set
            {
                this._lOnTVId = value;
            }
        }

        public OnTVBarrage tBarrage
        {
            get;
            set;
        }

        private long _lPrice;

        public long lPrice
        {
            get
            {
                return this._lPrice;
            }

            set
            {
                this._lPrice = value;
            }
        }

        /// <summary>
        /// The tag number, not the order of the calls, identifies each field in the encoding, so
        /// renumbering or reusing a tag changes the layout a reader expects.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.lPid, 3);
            _os.Write(this.lOnTVId, 4);
            _os.Write(this.tBarrage, 5);
            _os.Write(this.lPrice, 6);
        }

        /// <summary>
        /// Each read passes false as the required flag, so a missing tag is not an error. For the
        /// long fields the current value is passed in and comes back when the tag is absent. For
        /// the two structs the cast turns the stream's general result back into UserId or
        /// OnTVBarrage.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.lPid = _is.Read(this.lPid, 3, false);
            this.lOnTVId = _is.Read(this.lOnTVId, 4, false);
            this.tBarrage = (OnTVBarrage)_is.Read(this.tBarrage, 5, false);
            this.lPrice = _is.Read(this.lPrice, 6, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lOnTVId, "lOnTVId");
            _ds.Display(this.tBarrage, "tBarrage");
            _ds.Display(this.lPrice, "lPrice");
        }
    }
}
