/*
 * Response message pairing a result code and message text with a TChannelDailyIncomeData payload,
 * using Jce tags 0, 1 and 2. WriteTo, ReadFrom and Display each visit the same three fields in the
 * same order, and ReadFrom treats all three tags as optional.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelDailyIncomeRsp : JceStruct
    {
        private int _iCode;

        /// <summary>
        /// Starts as an empty string, so the message is non-null on a new instance.
        /// </summary>
        private string _sMessage = "";

        public int iCode 
        { 
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }

        public string sMessage 
        { 
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        public TChannelDailyIncomeData tChannelDailyIncomeData 
        { 
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            // The message is written at tag 1 with an extra true argument that the other writes
            // here do not pass.
            _os.Write(sMessage, 1, true);
            _os.Write(tChannelDailyIncomeData, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
            tChannelDailyIncomeData = (TChannelDailyIncomeData)_is.Read(tChannelDailyIncomeData, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tChannelDailyIncomeData, "tChannelDailyIncomeData");
        }
    }
}
