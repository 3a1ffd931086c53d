/*
 * Response message holding an integer result under tag 0 and a string under tag 1, written, read
 * and displayed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventManualOpenBigPoolRsp : JceStruct
    {

        private int _iRet = 0;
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

        private string _sMsg = "";
        public string sMsg
        {
            get
            {
                return _sMsg;
            }
            set
            {
                _sMsg = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRet, 0);
            _os.Write(sMsg, 1);
        }

        /// <summary>
        /// Each read passes the current value and false, so both tags are optional and are decoded
        /// as int and string respectively.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iRet = _is.Read(iRet, 0, false);
            sMsg = _is.Read(sMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
            _ds.Display(sMsg, "sMsg");
        }
    }
}
