/*
 * Carries a badge change record as a Jce struct of ten fields under tags 0 to 9: nine plain values
 * plus one nested BadgeInfo at tag 3. WriteTo, ReadFrom and Display walk the fields in the same
 * tag order. Adding a field therefore means adding it to all three methods with a new tag number.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BadgeScoreChanged : JceStruct
    {
        private int _iScoreChanged = 0;
        public int iScoreChanged
        {
            get => _iScoreChanged;
            set
            {
                _iScoreChanged = value;
            }
        }

        private int _iBadgeLevelChanged = 0;
        public int iBadgeLevelChanged
        {
            get => _iBadgeLevelChanged;
            set
            {
                _iBadgeLevelChanged = value;
            }
        }

        private int _iOverBadgeCountLimit = 0;
        public int iOverBadgeCountLimit
        {
            get => _iOverBadgeCountLimit;
            set
            {
                _iOverBadgeCountLimit = value;
            }
        }

        /// <summary>
        /// Has no initializer, so it is null until it is set or read from tag 3.
        /// </summary>
        public BadgeInfo tBadgeInfo { get; set; }

        private int _iNewBadge = 0;
        public int iNewBadge
        {
            get => _iNewBadge;
            set
            {
                _iNewBadge = value;
            }
        }

        private int _iBadgeOldLevel = 0;
        public int iBadgeOldLevel
        {
            get => _iBadgeOldLevel;
            set
            {
                _iBadgeOldLevel = value;
            }
        }

        private int _iSuperFansInfoChanged = 0;
        public int iSuperFansInfoChanged
        {
            get => _iSuperFansInfoChanged;
            set
            {
                _iSuperFansInfoChanged = value;
            }
        }

        /// <summary>
        /// Starts at 1, while every other int field in this struct starts at 0.
        /// </summary>
        private int _iPopWindow = 1;
        public int iPopWindow
        {
            get => _iPopWindow;
            set
            {
                _iPopWindow = value;
            }
        }

        /// <summary>
        /// The property is spelled sPopWindowRsourUrl here and in Display's label, so renaming it
        /// would also change the printed output.
        /// </summary>
        private string _sPopWindowRsourUrl = "";
        public string sPopWindowRsourUrl
        {
            get => _sPopWindowRsourUrl;
            set
            {
                _sPopWindowRsourUrl = value;
            }
        }

        private int _iPopTime = 0;
        public int iPopTime
        {
            get => _iPopTime;
            set
            {
                _iPopTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iScoreChanged, 0);
            _os.Write(this.iBadgeLevelChanged, 1);
            _os.Write(this.iOverBadgeCountLimit, 2);
            _os.Write(this.tBadgeInfo, 3);
            _os.Write(this.iNewBadge, 4);
            _os.Write(this.iBadgeOldLevel, 5);
            _os.Write(this.iSuperFansInfoChanged, 6);
            _os.Write(this.iPopWindow, 7);
            // The string at tag 8 is the only write in this method that passes the extra true
            // argument.
            _os.Write(this.sPopWindowRsourUrl, 8, true);
            _os.Write(this.iPopTime, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read hands in the field's current value. Reading into a reused instance
            // therefore keeps the old values for any tags the input lacks.
            this.iScoreChanged = _is.Read(this.iScoreChanged, 0, false);
            this.iBadgeLevelChanged = _is.Read(this.iBadgeLevelChanged, 1, false);
            this.iOverBadgeCountLimit = _is.Read(this.iOverBadgeCountLimit, 2, false);
            this.tBadgeInfo = (BadgeInfo)_is.Read(this.tBadgeInfo, 3, false);
            this.iNewBadge = _is.Read(this.iNewBadge, 4, false);
            this.iBadgeOldLevel = _is.Read(this.iBadgeOldLevel, 5, false);
            this.iSuperFansInfoChanged = _is.Read(this.iSuperFansInfoChanged, 6, false);
            // With the required flag false, a missing tag returns the passed-in value. On a fresh
            // instance, if tag 7 is absent, iPopWindow stays 1; if tag 9 is absent, iPopTime stays
            // 0.
            this.iPopWindow = _is.Read(this.iPopWindow, 7, false);
            this.sPopWindowRsourUrl = _is.Read(this.sPopWindowRsourUrl, 8, false);
            this.iPopTime = _is.Read(this.iPopTime, 9, false);
        }

        /// <summary>
        /// The labels match the property names exactly, and the order follows the tags, so the
        /// output lines up field by field with WriteTo.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(this.iScoreChanged, "iScoreChanged");
            jd.Display(this.iBadgeLevelChanged, "iBadgeLevelChanged");
            jd.Display(this.iOverBadgeCountLimit, "iOverBadgeCountLimit");
            jd.Display(this.tBadgeInfo, "tBadgeInfo");
            jd.Display(this.iNewBadge, "iNewBadge");
            jd.Display(this.iBadgeOldLevel, "iBadgeOldLevel");
            jd.Display(this.iSuperFansInfoChanged, "iSuperFansInfoChanged");
            jd.Display(this.iPopWindow, "iPopWindow");
            jd.Display(this.sPopWindowRsourUrl, "sPopWindowRsourUrl");
            jd.Display(this.iPopTime, "iPopTime");
        }
    }
}
