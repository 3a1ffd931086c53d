/*
 * Holds a component's latest version, download URL and MD5 text, each defaulting to an empty
 * string.
 */
namespace BelvaTra.Component
{
    public class ComponentSettingInfo
    {
        public string LatestVersion { get; set; } = "";

        public string DownloadUrl { get; set; } = "";

        public string Md5 { get; set; } = "";
    }
}
