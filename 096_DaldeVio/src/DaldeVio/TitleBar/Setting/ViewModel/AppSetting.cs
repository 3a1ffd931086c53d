/*
 * Holds application preference values as auto-properties with defaults: a string that starts as
 * "ws", several integer modes, and boolean show and notify flags, most of which start true. No
 * member checks a range or reacts to a change, so each value is only what a caller last set.
 */
namespace DaldeVio.TitleBar.Setting.ViewModel
{
    public class AppSetting
    {
        public string sAnchorSignalType
        {
            get;
            set;
        } = "ws";
        /// <summary>
        /// Starts at 0, while NewCloseShowMode starts at 1; neither is limited to any range here.
        /// </summary>
        public int MinShowMode
        {
            get;
            set;
        }

        public int CloseShowMode
        {
            get;
            set;
        }

        /// <summary>
        /// Skin the start module applies: 0 dark, any other value light.
        /// </summary>
        public int SkinType { get; set; }

        public int NewCloseShowMode
        {
            get;
            set;
        } = 1;

        public int DecoderType
        {
            get;
            set;
        } = 1;

        public bool AcceptAccOrderWindow
        {
            get;
            set;
        } = true;

        public bool bVideoesShow
        {
            get;
            set;
        } = true;

        public bool bLivesShow
        {
            get;
            set;
        } = true;

        /// <summary>
        /// 兼容模式开关状态
        /// </summary>
        public bool CompatibilityMode
        {
            get;
            set;
        } = false;

        /// <summary>
        /// Kept apart from CompatibilityMode; both start false and nothing in this class keeps the
        /// two in step.
        /// </summary>
        public bool CompatibilityModeFlag
        {
            get;
            set;
        } = false;

        public bool bMatchesShow
        {
            get;
            set;
        } = true;

        public bool bClassesShow
        {
            get;
            set;
        } = true;

        public bool bWebGameShow
        {
            get;
            set;
        } = true;

        public bool bYowaShow
        {
            get;
            set;
        } = true;



        /// <summary>
        /// Starts at 0, like the other integer modes without an initializer.
        /// </summary>
        public int AppletVideoFilterMode
        {
            get;
            set;
        }

        public bool HomePagePlayVideoOnStartUp
        {
            get;
            set;
        } = true;

        public bool RecvGameNotify
        {
            get;
            set;
        } = true;

        public bool RecvSubLiveNotify
        {
            get;
            set;
        } = true;

        public bool RecvHotLiveNotify
        {
            get;
            set;
        } = true;
        /// <summary>
        /// Starts at 0; the class gives it no allowed values.
        /// </summary>
        public int SplitterMode
        {
            get;
            set;
        }
    }
}
