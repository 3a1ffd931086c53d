/*
 * Carries one integer iRet under tag 0, written, read back and displayed the same way as in
 * StopNotice.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class PauseNotice : JceStruct
    {
        public PauseNotice()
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
            // Tag 0 is the only tag this record uses, so a reader of PauseNotice data must expect
            // iRet there.
            _os.Write(iRet, 0);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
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
