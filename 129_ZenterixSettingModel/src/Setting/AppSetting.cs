/*
 * Holds application-level preferences and serializes them as a Jce struct with fixed tags 0 to 6.
 * WriteTo and ReadFrom must use the same tag numbers. Two booleans are stored as integers, while
 * bClickedRedPoint is stored as a bool.
 */
using BelvaTra.LocalStorage.Settings;
using Wup.Jce;

namespace Zenterix.SettingModel.Setting
{
    class AppSetting : JceSettingStruct
    {
        public int MinShowMode { get; set; } = 0;

        public int CloseShowMode { get; set; } = 0;

        public int DecoderType { get; set; } = 1;

        public bool bAcceptAccOrderWindow { get; set; } = true;

        public bool bHomePagePlayVideoOnStartUp { get; set; } = true;

        public bool bClickedRedPoint { get; set; } = false;

        public string sNextUpdateVersion { get; set; } = "";

        /// <summary>
        /// Names the record for the JceSettingStruct base through its module, config and setting
        /// names.
        /// </summary>
        public AppSetting()
        {
            ModuleName = "Application";
            ConfigName = "AppSetting";
            SettingName = "AppSetting";
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 3 and 6 hold 0 or 1 as integers, so a reader must read them as int, as ReadFrom
            // does.
            int HomePagePlayVideoOnStartUp = bHomePagePlayVideoOnStartUp ? 1 : 0;
            int AcceptAccOrderWindow = bAcceptAccOrderWindow ? 1 : 0;
            _os.Write(MinShowMode, 0);
            _os.Write(CloseShowMode, 1);
            _os.Write(DecoderType, 2);
            _os.Write(HomePagePlayVideoOnStartUp, 3);
            _os.Write(bClickedRedPoint, 4);
            _os.Write(sNextUpdateVersion, 5, false);
            _os.Write(AcceptAccOrderWindow, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A default of 1 leaves both flags true when tag 3 or 6 is absent. For every other
            // tag, the current property value is the fallback.
            int HomePagePlayVideoOnStartUp = 1;
            int AcceptAccOrderWindow = 1;
            MinShowMode = _is.Read(MinShowMode, 0, false);
            CloseShowMode = _is.Read(CloseShowMode, 1, false);
            DecoderType = _is.Read(DecoderType, 2, false);
            HomePagePlayVideoOnStartUp = _is.Read(HomePagePlayVideoOnStartUp, 3, false);
            bClickedRedPoint = _is.Read(bClickedRedPoint, 4, false);
            sNextUpdateVersion = _is.Read(sNextUpdateVersion, 5, false);
            AcceptAccOrderWindow = _is.Read(AcceptAccOrderWindow, 6, false);
            // Only exactly 1 maps to true, so a stored 2 reads back as false.
            bHomePagePlayVideoOnStartUp = HomePagePlayVideoOnStartUp == 1 ? true : false;
            bAcceptAccOrderWindow = AcceptAccOrderWindow == 1 ? true : false;
        }
    }
}
