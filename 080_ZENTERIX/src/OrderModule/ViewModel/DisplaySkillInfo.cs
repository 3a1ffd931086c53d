/*
 * Holds the view-model data for showing skills: a plain key/value pair, a skill entry with id,
 * name, icon address and loaded bitmap, and a selectable level entry. Only Icon and the level's
 * three properties pass changes through the base class Set helper; the other skill fields are
 * plain auto-properties.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// Key and value are public fields rather than properties and have no defaults, so both start
    /// as null.
    /// </summary>
    public class InfoProp
    {
        /// <summary>
        /// 属性key
        /// </summary>
        public string sKey;
        /// <summary>
        /// 属性值
        /// </summary>
        public string sValue;
    }

    public class DisplaySkillInfo : ViewModelBase
    {
        /// <summary>
        /// 技能ID
        /// </summary>
        public int Id { get; set; } = 0;
        /// <summary>
        /// 展示名称
        /// </summary>
        public string Name { get; set; } = "";
        /// <summary>
        /// 技能icon
        /// </summary>
        public string IconUrl {get;set;} = "";
        /// <summary>
        /// Set on its own, apart from IconUrl; nothing here loads the URL into the bitmap.
        /// </summary>
        private BitmapImage _icon;
        /// <summary>
        /// 技能Image
        /// </summary>
        public BitmapImage Icon {
            get { return this._icon; }
            set { Set("Icon", ref this._icon, value); }
        }

        /// <summary>
        /// 布局排版
        /// </summary>
        public string Levels { get; set; } = "";
    }

    public class AccompanySkillLevel : ViewModelBase
    {
        private string _levelName;
        private bool _levelCheck;
        private bool _allCheck;

        /// <summary>
        /// Values go through the property setters, so Set runs for the initial name and flags; both
        /// flags default to false.
        /// </summary>
        public AccompanySkillLevel(string ln, bool lc=false, bool isAllCheck=false)
        {
            LevelName = ln;
            LevelCheck = lc;
            AllCheck = isAllCheck;
        }

        public string LevelName
        {
            get { return _levelName; }
            set { Set("LevelName", ref _levelName, value); }
        }

        public bool LevelCheck
        {
            get { return _levelCheck; }
            set { Set("LevelCheck", ref _levelCheck, value); }
        }

        public bool AllCheck
        {
            get { return _allCheck; }
            set { Set("AllCheck", ref _allCheck, value); }
        }

    }


}
