namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// A component of an engine upgrade, packed as Name-Version.7z.
    /// </summary>
    public class SdkUpgradeComponent
    {
        public string Name { get; set; } = "";
        public string Version { get; set; } = "";
    }
}
