/*
 * Wraps a single integer iRet at tag 0, serialized by WriteTo, restored by ReadFrom and printed by
 * Display, with the same layout as CreateDirectXReq.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class IntelVPPReq : JceStruct
    {
        public IntelVPPReq()
        {
        }

        public int iRet
        {
            get
            {
                return _iRet;
            }
            set
            {
                _iRet = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(iRet, 0);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // On a new instance the value handed in is 0, and whatever Read returns for tag 0
            // replaces iRet.
            iRet = _is.Read(iRet, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
        }

        private int _iRet;
    }
}
