/*
 * Bundles eleven integers for one display rule into a single Jce struct. There is a min/max pair
 * for the marquee scope and a num/min/max triple each for current video, all video and current
 * screen. WriteTo, ReadFrom and Display visit the fields in the same fixed order under tags 1
 * through 11, and tag 0 is not used. Every tag is read as optional, so a partial message leaves
 * the missing fields at whatever the object held, which is zero for a new instance.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// GameDisplayerRule
    /// </summary>
    public sealed class DisplayInfo : JceStruct
    {
        /// <summary>
        /// iMarqueeScopeMin
        /// </summary>
        private int _iMarqueeScopeMin;

        /// <summary>
        /// iMarqueeScopeMax
        /// </summary>
        private int _iMarqueeScopeMax;

        /// <summary>
        /// iCurrentVideoNum
        /// </summary>
        private int _iCurrentVideoNum;

        /// <summary>
        /// iCurrentVideoMin
        /// </summary>
        private int _iCurrentVideoMin;

        /// <summary>
        /// iCurrentVideoMax
        /// </summary>
        private int _iCurrentVideoMax;

        /// <summary>
        /// iAllVideoNum
        /// </summary>
        private int _iAllVideoNum;

        /// <summary>
        /// iAllVideoMin
        /// </summary>
        private int _iAllVideoMin;

        /// <summary>
        /// iAllVideoMax
        /// </summary>
        private int _iAllVideoMax;

        /// <summary>
        /// iCurrentScreenNum
        /// </summary>
        private int _iCurrentScreenNum;

        /// <summary>
        /// iCurrentScreenMin
        /// </summary>
        private int _iCurrentScreenMin;

        /// <summary>
        /// iCurrentScreenMax
        /// </summary>
        private int _iCurrentScreenMax;

        /// <summary>
        /// Gets or sets iMarqueeScopeMin
        /// </summary>
        public int iMarqueeScopeMin
        {
            get
            {
                return this._iMarqueeScopeMin;
            }

            // Setters store any int as given; nothing in this type relates a Min to its Max or to
            // the matching Num, so callers get exactly the numbers the sender wrote.
            set
            {
                this._iMarqueeScopeMin = value;
            }
        }

        /// <summary>
        /// Gets or sets iMarqueeScopeMax
        /// </summary>
        public int iMarqueeScopeMax
        {
            get
            {
                return this._iMarqueeScopeMax;
            }

            set
            {
                this._iMarqueeScopeMax = value;
            }
        }

        /// <summary>
        /// Gets or sets iCurrentVideoNum
        /// </summary>
        public int iCurrentVideoNum
        {
            get
            {
                return this._iCurrentVideoNum;
            }

            set
            {
                this._iCurrentVideoNum = value;
            }
        }

        /// <summary>
        /// Gets or sets iCurrentVideoMin
        /// </summary>
        public int iCurrentVideoMin
        {
            get
            {
                return this._iCurrentVideoMin;
            }

            set
            {
                this._iCurrentVideoMin = value;
            }
        }

        /// <summary>
        /// Gets or sets iCurrentVideoMax
        /// </summary>
        public int iCurrentVideoMax
        {
            get
            {
                return this._iCurrentVideoMax;
            }

            set
            {
                this._iCurrentVideoMax = value;
            }
        }

        /// <summary>
        /// Gets or sets iAllVideoNum
        /// </summary>
        public int iAllVideoNum
        {
            get
            {
                return this._iAllVideoNum;
            }

            set
            {
                this._iAllVideoNum = value;
            }
        }

        /// <summary>
        /// Gets or sets iAllVideoMin
        /// </summary>
        public int iAllVideoMin
        {
            get
            {
                return this._iAllVideoMin;
            }

            set
            {
                this._iAllVideoMin = value;
            }
        }

        /// <summary>
        /// Gets or sets iAllVideoMax
        /// </summary>
        public int iAllVideoMax
        {
            get
            {
                return this._iAllVideoMax;
            }

            set
            {
                this._iAllVideoMax = value;
            }
        }

        /// <summary>
        /// Gets or sets iCurrentScreenNum
        /// </summary>
        public int iCurrentScreenNum
        {
            get
            {
                return this._iCurrentScreenNum;
            }

            set
            {
                this._iCurrentScreenNum = value;
            }
        }

        /// <summary>
        /// Gets or sets iCurrentScreenMin
        /// </summary>
        public int iCurrentScreenMin
        {
            get
            {
                return this._iCurrentScreenMin;
            }

            set
            {
                this._iCurrentScreenMin = value;
            }
        }

        /// <summary>
        /// Gets or sets iCurrentScreenMax
        /// </summary>
        public int iCurrentScreenMax
        {
            get
            {
                return this._iCurrentScreenMax;
            }

            set
            {
                this._iCurrentScreenMax = value;
            }
        }

        /// <summary>
        /// Tags start at 1 rather than 0; the peer's schema must agree on each of the eleven
        /// numbers, since a shifted tag silently moves a value into a neighbouring field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The marquee pair takes tags 1 and 2 and has no Num counterpart, unlike the three
            // triples that follow.
            _os.Write(this.iMarqueeScopeMin, 1);
            _os.Write(this.iMarqueeScopeMax, 2);
            // Tags 3 to 5 are the current-video triple, 6 to 8 the all-video triple and 9 to 11
            // the current-screen triple; keep this grouping when adding fields and append new ones
            // at tag 12 or above.
            _os.Write(this.iCurrentVideoNum, 3);
            _os.Write(this.iCurrentVideoMin, 4);
            _os.Write(this.iCurrentVideoMax, 5);
            _os.Write(this.iAllVideoNum, 6);
            _os.Write(this.iAllVideoMin, 7);
            _os.Write(this.iAllVideoMax, 8);
            _os.Write(this.iCurrentScreenNum, 9);
            _os.Write(this.iCurrentScreenMin, 10);
            _os.Write(this.iCurrentScreenMax, 11);
        }

        /// <summary>
        /// Each field is read with its current value as the default. For example, if a sender
        /// writes only tags 1 and 2, the marquee pair is replaced and the other nine fields keep
        /// their previous values, all zero on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Required is false on every read, so a stream that omits any of tags 1 to 11 does not
            // stop decoding of the rest.
            this.iMarqueeScopeMin = _is.Read(this.iMarqueeScopeMin, 1, false);
            this.iMarqueeScopeMax = _is.Read(this.iMarqueeScopeMax, 2, false);
            this.iCurrentVideoNum = _is.Read(this.iCurrentVideoNum, 3, false);
            this.iCurrentVideoMin = _is.Read(this.iCurrentVideoMin, 4, false);
            this.iCurrentVideoMax = _is.Read(this.iCurrentVideoMax, 5, false);
            this.iAllVideoNum = _is.Read(this.iAllVideoNum, 6, false);
            this.iAllVideoMin = _is.Read(this.iAllVideoMin, 7, false);
            this.iAllVideoMax = _is.Read(this.iAllVideoMax, 8, false);
            this.iCurrentScreenNum = _is.Read(this.iCurrentScreenNum, 9, false);
            this.iCurrentScreenMin = _is.Read(this.iCurrentScreenMin, 10, false);
            this.iCurrentScreenMax = _is.Read(this.iCurrentScreenMax, 11, false);
        }

        /// <summary>
        /// Display lists the same eleven names in tag order at the given indent level, so a dump
        /// can be read side by side with the tag list in WriteTo.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iMarqueeScopeMin, "iMarqueeScopeMin");
            _jd.Display(this.iMarqueeScopeMax, "iMarqueeScopeMax");
            _jd.Display(this.iCurrentVideoNum, "iCurrentVideoNum");
            _jd.Display(this.iCurrentVideoMin, "iCurrentVideoMin");
            _jd.Display(this.iCurrentVideoMax, "iCurrentVideoMax");
            _jd.Display(this.iAllVideoNum, "iAllVideoNum");
            _jd.Display(this.iAllVideoMin, "iAllVideoMin");
            _jd.Display(this.iAllVideoMax, "iAllVideoMax");
            _jd.Display(this.iCurrentScreenNum, "iCurrentScreenNum");
            _jd.Display(this.iCurrentScreenMin, "iCurrentScreenMin");
            _jd.Display(this.iCurrentScreenMax, "iCurrentScreenMax");
        }
    }
}
