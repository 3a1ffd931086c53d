/*
 * Holds one skill entry for a user as a bindable view model: ids, name, icon, order count and its
 * text, discount and order prices, unit and level. Each setter passes its backing field by
 * reference and its own name as a string to the base class's Set.
 */
namespace ZENROLIX.JiaoyouOrder.ViewModel
{
    public class UserSkillTable : ViewModelBase
    {
        private long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            // The compiler does not tie this name string to the property, so renaming any property
            // here means changing its string too.
            set { Set("lUid", ref _lUid, value); }
        }

        private string _sSkillName = "";
        public string sSkillName
        {
            get { return _sSkillName; }
            set { Set("sSkillName", ref _sSkillName, value); }
        }

        /// <summary>
        /// Pack URI into the ZENROLIX assembly's resources, so a skill without its own icon still
        /// shows the default image.
        /// </summary>
        private string _sSkillIco = "pack://application:,,,/ZENROLIX;Component/JiaoyouOrder/Resources/SkillIcoDefault.png";
        public string sSkillIco
        {
            get { return _sSkillIco; }
            set { Set("sSkillIco", ref _sSkillIco, value); }
        }

        private long _iOrderCount = 0;
        public long iOrderCount
        {
            get { return _iOrderCount; }
            set { Set("iOrderCount", ref _iOrderCount, value); }
        }

        /// <summary>
        /// Nothing in this class derives this text from iOrderCount, so whoever sets the count must
        /// also set this text.
        /// </summary>
        private string _sCountInfoText = "";
        public string sCountInfoText
        {
            get {return _sCountInfoText; }
            set { Set("sCountInfoText", ref _sCountInfoText, value); }
        }

        private long _iDisCountPrice = 0;
        public long iDisCountPrice
        {
            get { return _iDisCountPrice; }
            set { Set("iDisCountPrice", ref _iDisCountPrice, value); }
        }

        private long _iOrderPrice = 0;
        public long iOrderPrice
        {
            get { return _iOrderPrice; }
            set { Set("iOrderPrice", ref _iOrderPrice, value); }
        }

        /// <summary>
        /// Unlike the other text fields, the unit starts non-empty, so an entry that is never given
        /// a unit keeps this default.
        /// </summary>
        private string _sSkillUnit = "局";
        public string sSkillUnit { get { return _sSkillUnit; } set { Set("sSkillUnit", ref _sSkillUnit, value); } }

        private string _sSkillLevel = "";
        public string sSkillLevel { get { return _sSkillLevel; } set { Set("sSkillLevel", ref _sSkillLevel, value); } }

        private int _iId = 0;
        public int iId { get { return _iId; } set { Set("iId", ref _iId, value); } }

    }
}
