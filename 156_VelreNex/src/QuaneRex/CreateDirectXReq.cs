/*
 * Wraps a single integer iRet that WriteTo puts at tag 0, ReadFrom restores from tag 0 and Display
 * prints; IntelVPPReq, PauseNotice and StopNotice repeat the same shape.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class CreateDirectXReq : JceStruct
    {
        public CreateDirectXReq()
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
            iRet = _is.Read(iRet, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
        }

        /// <summary>
        /// Defaults to 0, which is the value written when iRet is never set.
        /// </summary>
        private int _iRet;
    }
}
