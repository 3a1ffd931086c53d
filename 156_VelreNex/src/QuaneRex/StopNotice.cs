/*
 * Carries a single integer iRet at tag 0, with WriteTo, ReadFrom and Display all addressing that
 * one tag, as PauseNotice does.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class StopNotice : JceStruct
    {
        public StopNotice()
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
        /// 0 by default, which is what WriteTo emits at tag 0 when iRet was never set.
        /// </summary>
        private int _iRet;
    }
}
