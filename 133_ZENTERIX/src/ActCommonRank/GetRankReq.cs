/*
 * Holds a ranking query and serialises it as a JCE struct with tags 0 to 5: which rank to fetch,
 * how many entries, a rank type, two long ids and a day. WriteTo and ReadFrom pair each property
 * with the same tag, and Display prints them by name.
 */
namespace ActCommonRank
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class GetRankReq : JceStruct
    {
        private int _iRankId;
        public int iRankId
        {
            get
            {
                return this._iRankId;
            }
            set
            {
                this._iRankId = value;
            }
        }

        /// <summary>
        /// Defaults to 10, so a request built without setting iRankSize asks for 10 entries.
        /// ReadFrom also keeps 10 on a new object when tag 1 is absent, since the current value is
        /// the read's fallback.
        /// </summary>
        private int _iRankSize = 10;
        public int iRankSize
        {
            get
            {
                return this._iRankSize;
            }
            set
            {
                this._iRankSize = value;
            }
        }



        private int _iRankType;

        public int iRankType
        {
            get
            {
                return this._iRankType;
            }
            set
            {
                this._iRankType = value;
            }
        }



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

        private int _iDay;

        public int iDay
        {
            get
            {
                return this._iDay;
            }
            set
            {
                this._iDay = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRankId, 0);
            _os.Write(this.iRankSize, 1);
            _os.Write(this.iRankType, 2);
            _os.Write(this.lUid, 3);
            _os.Write(this.lPid, 4);
            _os.Write(this.iDay, 5);
        }

        /// <summary>
        /// Each not-required read starts from the field's present value, so decoding into a reused
        /// request leaves old values in any tag the new bytes omit. For example, an iRankSize set
        /// to 50 earlier stays 50 if tag 1 is missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRankId = _is.Read(this.iRankId, 0, false);
            this.iRankSize = _is.Read(this.iRankSize, 1, false);
            this.iRankType = _is.Read(this.iRankType, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.lPid = _is.Read(this.lPid, 4, false);
            this.iDay = _is.Read(this.iDay, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iRankId, "iRankId");
            displayer.Display(this.iRankSize, "iRankSize");
            displayer.Display(this.iRankType, "iRankType");
            displayer.Display(this.lUid, "lUid");
            displayer.Display(this.lPid, "lPid");
            displayer.Display(this.iDay, "iDay");
        }
    }
}
