namespace SharedGameProtocal
{
    /// <summary>
    /// Starts an installed app in the engine (ApiFunc.AndroidLaunchApp). Tags as the game server
    /// proxy's LaunchAppReq (032), which asks the same server.
    /// </summary>
    public class LaunchAppReq : Wup.Jce.JceStruct
    {
        public string PackageName { get; set; } = "";

        public string JsonParam { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(PackageName, 0, true);
            _os.Write(JsonParam, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            PackageName = _is.Read(PackageName, 0, true);
            JsonParam = _is.Read(JsonParam, 1, true);
        }
    }
}
