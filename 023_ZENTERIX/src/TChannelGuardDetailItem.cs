/*
 * Describes one dated row with two nested TUserInfo values and a long gold-bean amount. These are
 * serialized at JCE tags 0 to 3 and dumped by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelGuardDetailItem : JceStruct
    {
        private string _sDate = "";
        public string sDate
        {
            get { return _sDate; }
            set { _sDate = value;}
        }
        /// <summary>
        /// These two properties share a type but sit under different tags, 1 and 2. Swapping the
        /// two in WriteTo or ReadFrom alone would silently exchange the users when data crosses the
        /// wire.
        /// </summary>
        public TUserInfo tProfileInfo { get; set; } 
        public TUserInfo tGuardUserInfo { get; set; } 
        private long _lOwIncomeGoldbean;
        public long lOwIncomeGoldbean
        {
            get { return _lOwIncomeGoldbean; }
            set { _lOwIncomeGoldbean = value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDate, 0, true);
            _os.Write(tProfileInfo, 1);
            _os.Write(tGuardUserInfo, 2);
            _os.Write(lOwIncomeGoldbean, 3);
        }
        /// <summary>
        /// Missing tags leave the current values in place. On a fresh instance, both user structs
        /// stay null if tags 1 and 2 are absent from the input.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sDate = _is.Read(sDate, 0, false);
            tProfileInfo = _is.Read(tProfileInfo, 1, false);
            tGuardUserInfo = _is.Read(tGuardUserInfo, 2, false);
            lOwIncomeGoldbean = _is.Read(lOwIncomeGoldbean, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDate, "sDate");
            _ds.Display(tProfileInfo, "tProfileInfo");
            _ds.Display(tGuardUserInfo, "tGuardUserInfo");
            _ds.Display(lOwIncomeGoldbean, "lOwIncomeGoldbean");
        }
    }
}
