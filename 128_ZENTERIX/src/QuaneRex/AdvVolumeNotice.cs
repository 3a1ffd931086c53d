/*
 * Pairs a trace-id string with an integer value for Jce transport. WriteTo and ReadFrom must agree
 * on tags 0 and 1, and Display lists both fields in the same order.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class AdvVolumeNotice : JceStruct
    {
        public string sAdvTraceId
        {
            get
            {
                return _sAdvTraceId;
            }
            set
            {
                _sAdvTraceId = value;
            }
        }
        public int iValue
        {
            get
            {
                return _iValue;
            }
            set
            {
                _iValue = value;
            }
        }
        /// <summary>
        /// The string goes at tag 0 and the integer at tag 1, and ReadFrom reads those same tags;
        /// renumbering either side alone breaks decoding of the other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAdvTraceId, 0, true);
            _os.Write(iValue, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAdvTraceId = _is.Read(sAdvTraceId, 0, false);
            iValue = _is.Read(iValue, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sAdvTraceId, "sAdvTraceId");
            _ds.Display(iValue, "iValue");
        }

        private string _sAdvTraceId = "";
        /// <summary>
        /// Starts at 0 as an int field, so an unset value encodes as 0.
        /// </summary>
        private int _iValue; 
    }
}
