namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Sequence request. The scalar fields default to 0 or the empty string, so an unset one is
    /// still written with a defined value. tId has no initializer and stays null until set.
    /// </summary>
    public sealed class GetSequenceReq : JceStruct
    {

        public UserId tId { get; set; }

        private int _iSeqNum = 0;
        public int iSeqNum
        {
            get
            {
                return _iSeqNum;
            }
            set
            {
                _iSeqNum = value;
            }
        }

        private int _iFromType = 0;
        public int iFromType
        {
            get
            {
                return _iFromType;
            }
            set
            {
                _iFromType = value;
            }
        }

        private int _iBusinessType = 0;
        public int iBusinessType
        {
            get
            {
                return _iBusinessType;
            }
            set
            {
                _iBusinessType = value;
            }
        }

        private string _sSgin = "";
        public string sSgin
        {
            get
            {
                return _sSgin;
            }
            set
            {
                _sSgin = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iSeqNum, 1);
            _os.Write(iFromType, 2);
            _os.Write(iBusinessType, 3);
            _os.Write(sSgin, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads use the same tags as WriteTo. A scalar whose tag is missing from the input
            // keeps the value passed in, which is its current one.
            tId = (UserId)_is.Read(tId, 0, false);
            iSeqNum = _is.Read(iSeqNum, 1, false);
            iFromType = _is.Read(iFromType, 2, false);
            iBusinessType = _is.Read(iBusinessType, 3, false);
            sSgin = _is.Read(sSgin, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iSeqNum, "iSeqNum");
            _ds.Display(iFromType, "iFromType");
            _ds.Display(iBusinessType, "iBusinessType");
            _ds.Display(sSgin, "sSgin");
        }
    }
}
