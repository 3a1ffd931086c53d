using System;

namespace Zenterix.GameAcceleratorProxy.Models;

internal class UpdateInfo
{
    public bool IsUpdate { get; set; }
    public UpdateType Type { get; set; }
    public Version NewVersion { get; set; } = new Version(0, 0, 0, 0);
    public string PromptInfo { get; set; } = "";
    public string FileUrl { get; set; } = "";
    public string FileMd5 { get; set; } = "";
    public int RuleId { get; set; }

    /// <summary>
    /// The values match their ints; changing them changes how stored or sent ints map.
    /// </summary>
    public enum UpdateType
    {
        None = 0,
        Prompt = 1,
        Force = 2,
        Silent = 3
    }
}
