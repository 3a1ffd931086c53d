namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Sequence response. iRetCode is tag 0 and sSeq is tag 1. The sequence is carried as text, and
    /// nothing here parses or checks it.
    /// </summary>
    public sealed class GetSequenceRsp : JceStruct
    {

        private int _iRetCode = 0;
        public int iRetCode
        {
            get
            {
                return _iRetCode;
            }
            set
            {
                _iRetCode = value;
            }
        }

        private string _sSeq = "";
        public string sSeq
        {
            get
            {
                return _sSeq;
            }
            set
            {
                _sSeq = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            _os.Write(sSeq, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            sSeq = _is.Read(sSeq, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(sSeq, "sSeq");
        }
    }
}
