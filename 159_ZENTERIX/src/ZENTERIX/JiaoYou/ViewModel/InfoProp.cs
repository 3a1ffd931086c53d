/*
 * Holds a plain key/value pair and a bindable skill-level entry whose name and two check flags
 * notify bound views of changes through MvvmLight's ViewModelBase.
 */
using GalaSoft.MvvmLight; 

namespace Zenterix.JiaoYou.ViewModel
{
    public class InfoProp
    {
        /// <summary>
        /// Plain public fields with no change notification.
        /// </summary>
        public string sKey;
        public string sValue;
    }

    public class AccompanySkillLevel : ViewModelBase
    {
        /// <summary>
        /// Both flags default to false, and all values pass through the property setters rather
        /// than the backing fields.
        /// </summary>
        public AccompanySkillLevel(
            string ln, bool lc = false, bool isAllCheck = false)
        {
            LevelName = ln;
            LevelCheck = lc;
            AllCheck = isAllCheck;
        }

        private string _levelName;
        public string LevelName
        {
            set
            {
                // Set stores the value and raises PropertyChanged only when it differs from the
                // current one.
                Set("LevelName",ref _levelName, value);
            }
            get
            {
                return _levelName;
            }
        }

        private bool _levelCheck;
        public bool LevelCheck
        {
            set
            {
                Set("LevelCheck", ref _levelCheck, value);
            }
            get
            {
                return _levelCheck;
            }
        }

        private bool _allCheck;
        public bool AllCheck
        {
            set
            {
                Set("AllCheck",ref _allCheck, value);
            }
            get
            {
                return _allCheck;
            }
        }
    }
}
