/*
 * Response message with a result code, a message string and a TChannelDailyInfo record at Jce tags
 * 0, 1 and 2. WriteTo writes them in ascending tag order, ReadFrom restores each field from its
 * tag, and Display emits one named entry per field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelDailyDetailRsp : JceStruct
    {
        private int _iCode;

        /// <summary>
        /// The empty default keeps sMessage non-null on a new instance.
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

        public TChannelDailyInfo tChannelDailyInfo 
        { 
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
            _os.Write(tChannelDailyInfo, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
            // The struct read returns object, so the result is cast back to TChannelDailyInfo.
            tChannelDailyInfo = (TChannelDailyInfo)_is.Read(tChannelDailyInfo, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tChannelDailyInfo, "tChannelDailyInfo");
        }
    }
}
