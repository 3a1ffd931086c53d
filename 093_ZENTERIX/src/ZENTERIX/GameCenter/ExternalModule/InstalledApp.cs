namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// One app of the engine SDK's installed list.
    /// </summary>
    public class InstalledApp
    {
        public string PkgName { get; set; } = "";
        public string Name { get; set; } = "";
        public string Icon { get; set; } = "";
        public string Md5 { get; set; } = "";
        public string VersionName { get; set; } = "";
        public string VersionCode { get; set; } = "";
    }
}
