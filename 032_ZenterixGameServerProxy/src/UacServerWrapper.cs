namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// Starts a program through the huyasvc service (UACServer/API). The service, its library and
    /// its nonce check are not in the code, so no start goes through it: callers fall back to their
    /// own elevation prompt, as they do when the service is absent.
    /// </summary>
    public static class UacServerWrapper
    {
        public static bool StartExeBypassUac(string path, string cmdline, string workDir)
        {
            LogHelper.LogError("StartExeBypassUac: huyasvc service not available, " + path);
            return false;
        }
    }
}
