namespace Zenterix.GameService.GameService.Models
{
    /// <summary>
    /// Settings of a desktop game (a PC game's AppJson); named like MobileGameConfig's.
    /// </summary>
    internal class PcGameConfig
    {
        public string GameId
        {
            get; set;
        } = "";
        public string ShowName
        {
            get; set;
        } = "";
        public int PCGameType
        {
            get; set;
        }
        public string IconUrl
        {
            get; set;
        } = "";
        public string DownloadUrl
        {
            get; set;
        } = "";
        public string ScriptStartGameEncrypt
        {
            get; set;
        } = "";
        public string ScriptDetectInstallEncrypt
        {
            get; set;
        } = "";
        public string ScriptDetectInstallMD5
        {
            get; set;
        } = "";
    }

    /// <summary>
    /// How a desktop game is detected and started; GameService treats 1 as the script-detected kind.
    /// </summary>
    internal enum PCGameType
    {
        kNone = 0,
        kScriptExe = 1,
    }
}
