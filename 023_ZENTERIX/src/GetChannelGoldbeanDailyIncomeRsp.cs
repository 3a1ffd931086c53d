/*
 * Response message carrying a result code, message text and a TGoldbeanDailyIncomeInfo payload as
 * Jce tags 0, 1 and 2. WriteTo and ReadFrom share these tag numbers, ReadFrom accepts input that
 * is missing any of them, and Display writes each field under its property name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetChannelGoldbeanDailyIncomeRsp : JceStruct
    {
        private int _iCode;

        /// <summary>
        /// Starts empty rather than null on a new instance.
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

        public TGoldbeanDailyIncomeInfo tGoldbeanDailyIncomeInfo 
        { 
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(sMessage, 1, true);
            _os.Write(tGoldbeanDailyIncomeInfo, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional, so on a new instance iCode stays 0 when tag 0 is absent from
            // the input.
            iCode = _is.Read(iCode, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
            tGoldbeanDailyIncomeInfo = (TGoldbeanDailyIncomeInfo)_is.Read(tGoldbeanDailyIncomeInfo, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tGoldbeanDailyIncomeInfo, "tGoldbeanDailyIncomeInfo");
        }
    }
}
