/*
 * Three string settings, each initialised empty so none starts null.
 */
namespace Zenterix.GameAcceleratorProxy.Models;

internal class Setting
{
    public string LatestVersion { get; set; } = "";
    public string DownloadUrl { get; set; } = "";
    public string Md5 { get; set; } = "";
}
