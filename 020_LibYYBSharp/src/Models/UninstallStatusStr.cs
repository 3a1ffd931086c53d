namespace LibYYBSharp.Models
{
    /// <summary>
    /// The middle value is spelled "UnInstalling" with a capital I, unlike BeginUninstall.
    /// </summary>
    public static class UninstallStatusStr
    {
        public const string BeginUninstall = "BeginUninstall";
        public const string Uninstalling = "UnInstalling";
        public const string EndUninstall = "EndUninstall";
        public const string UnInstallError = "UnInstallError";
    }
}
