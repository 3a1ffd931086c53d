/*
 * Describes one dated row made of a date string, a level string, a long gold-bean amount and a
 * nested TUserInfo. These are written to JCE tags 0 to 3 and read back in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelGiftDetailItem : JceStruct
    {
        private string _sDate = "";
        public string sDate
        {
            get { return _sDate; }
            set { _sDate = value;}
        }
        private string _sProfileIncomeLevel = "";
        public string sProfileIncomeLevel
        {
            get { return _sProfileIncomeLevel; }
            set { _sProfileIncomeLevel = value;}
        }
        private long _lOwIncomeGoldbean;
        public long lOwIncomeGoldbean
        {
            get { return _lOwIncomeGoldbean; }
            set { _lOwIncomeGoldbean = value;}
        }
        /// <summary>
        /// A nested struct with no initializer, so it is null on a fresh instance until it is set
        /// or read.
        /// </summary>
        public TUserInfo tProfileUserInfo { get; set; } 
        public override void WriteTo(JceOutputStream _os)
        {
            // Both string fields use the three-argument Write overload with true. The long and the
            // nested struct use the two-argument form.
            _os.Write(sDate, 0, true);
            _os.Write(sProfileIncomeLevel, 1, true);
            _os.Write(lOwIncomeGoldbean, 2);
            _os.Write(tProfileUserInfo, 3);
        }
        /// <summary>
        /// A tag missing from the input keeps the current value. After a partial read, the string
        /// fields can therefore still hold their empty defaults.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sDate = _is.Read(sDate, 0, false);
            sProfileIncomeLevel = _is.Read(sProfileIncomeLevel, 1, false);
            lOwIncomeGoldbean = _is.Read(lOwIncomeGoldbean, 2, false);
            tProfileUserInfo = _is.Read(tProfileUserInfo, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDate, "sDate");
            _ds.Display(sProfileIncomeLevel, "sProfileIncomeLevel");
            _ds.Display(lOwIncomeGoldbean, "lOwIncomeGoldbean");
            _ds.Display(tProfileUserInfo, "tProfileUserInfo");
        }
    }
}
