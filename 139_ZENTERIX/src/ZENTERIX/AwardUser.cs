namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// One prize winner entry: nickname at tag 0, prize type at tag 1 and prize name at tag 2.
    /// </summary>
    public sealed class AwardUser : Wup.Jce.JceStruct
    {
        private string _sUserNick = "";
        private short _iPrizeType = 0;
        private string _sPrizeName = "";

        public string sUserNick
        {
            get
            {
                return this._sUserNick;
            }
            set
            {
                this._sUserNick = value;
            }
        }

        /// <summary>
        /// This is held as a short, so values are limited to -32768..32767. Changing the type
        /// switches the Read and Write overloads used for tag 1.
        /// </summary>
        public short iPrizeType
        {
            get
            {
                return this._iPrizeType;
            }
            set
            {
                this._iPrizeType = value;
            }
        }

        public string sPrizeName
        {
            get
            {
                return this._sPrizeName;
            }
            set
            {
                this._sPrizeName = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sUserNick, 0, true);
            _os.Write(this.iPrizeType, 1);
            _os.Write(this.sPrizeName, 2, true);
        }

        /// <summary>
        /// A missing tag keeps the current value, which is "" or 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sUserNick = _is.Read(this.sUserNick, 0, false);
            this.iPrizeType = _is.Read(this.iPrizeType, 1, false);
            this.sPrizeName = _is.Read(this.sPrizeName, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sUserNick, "sUserNick");
            _ds.Display(this.iPrizeType, "iPrizeType");
            _ds.Display(this.sPrizeName, "sPrizeName");
        }
    }
}
