using BelvaTra.LocalStorage.Settings;
using Wup.Jce;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// The app-wide options kept across runs: iSignalMode is the signal channel 129's settings popup
    /// offers (0 WS4Net, 1 Mars).
    /// </summary>
    public class GlobalSetting : JceSettingStruct
    {
        public int iSignalMode { get; set; } = 0;

        public GlobalSetting()
        {
            ModuleName = "Application";
            ConfigName = "GlobalSetting";
            SettingName = "GlobalSetting";
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSignalMode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iSignalMode = _is.Read(iSignalMode, 0, false);
        }
    }
}
