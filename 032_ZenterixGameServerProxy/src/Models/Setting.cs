/*
 * Latest version string with its download URL and MD5, all defaulting to empty.
 */
namespace Zenterix.GameServerProxy.Models
{
    public class Setting
    {
        public string LatestVersion { get; set; } = "";
        public string DownloadUrl { get; set; } = "";
        public string Md5 { get; set; } = "";
    }
}
