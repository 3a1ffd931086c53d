/*
 * Describes one row made of a name string, an int level, a long gold-bean amount, two nested
 * TUserInfo values and an int iPayTime. These are serialized at JCE tags 0 to 5. WriteTo and
 * ReadFrom walk the tags in the same ascending order, and Display prints each field under its
 * property name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChannelNobleDetailItem : JceStruct
    {
        /// <summary>
        /// Defaults to an empty string, so tag 0 has a non-null value even on an unset instance.
        /// </summary>
        private string _sNobleName = "";
        public string sNobleName
        {
            get { return _sNobleName; }
            set { _sNobleName = value;}
        }
        private int _iNobleLevel;
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { _iNobleLevel = value;}
        }
        private long _lOwIncomeGoldbean;
        public long lOwIncomeGoldbean
        {
            get { return _lOwIncomeGoldbean; }
            set { _lOwIncomeGoldbean = value;}
        }
        /// <summary>
        /// Two TUserInfo fields sit under tags 3 and 4. Their tag positions alone decide which user
        /// is which on the wire, so the order of the two must match in every method.
        /// </summary>
        public TUserInfo tProfileUserInfo { get; set; } 
        public TUserInfo tNobleUserInfo { get; set; } 
        /// <summary>
        /// A 32-bit int, so it is capped at 2147483647.
        /// </summary>
        private int _iPayTime;
        public int iPayTime
        {
            get { return _iPayTime; }
            set { _iPayTime = value;}
        }
        /// <summary>
        /// Only sNobleName uses the three-argument Write overload with true. Every other field uses
        /// the two-argument form.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sNobleName, 0, true);
            _os.Write(iNobleLevel, 1);
            _os.Write(lOwIncomeGoldbean, 2);
            _os.Write(tProfileUserInfo, 3);
            _os.Write(tNobleUserInfo, 4);
            _os.Write(iPayTime, 5);
        }
        /// <summary>
        /// A tag absent from the input keeps the current value. On a fresh instance, missing tags 3
        /// and 4 leave both user structs null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sNobleName = _is.Read(sNobleName, 0, false);
            iNobleLevel = _is.Read(iNobleLevel, 1, false);
            lOwIncomeGoldbean = _is.Read(lOwIncomeGoldbean, 2, false);
            tProfileUserInfo = _is.Read(tProfileUserInfo, 3, false);
            tNobleUserInfo = _is.Read(tNobleUserInfo, 4, false);
            iPayTime = _is.Read(iPayTime, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sNobleName, "sNobleName");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(lOwIncomeGoldbean, "lOwIncomeGoldbean");
            _ds.Display(tProfileUserInfo, "tProfileUserInfo");
            _ds.Display(tNobleUserInfo, "tNobleUserInfo");
            _ds.Display(iPayTime, "iPayTime");
        }
    }
}
