/*
 * Plain record of a local engine's download URL, path and MD5, each defaulting to empty.
 */
namespace Zenterix.GameServerProxy.Models
{
    public class LocalEngineInfo
    {
        public string DownloadUrl { get; set; } = string.Empty;

        public string EnginePath { get; set; } = string.Empty;

        public string Md5 { get; set; } = string.Empty;
    }
}
