/*
 * Defines a record of a recently opened tool and the string ids that identify tools.
 * CreateDeltaforceMap returns a prefilled record with the DeltaForceMap id, type 1, and the
 * current local time as LastOpen.
 */
using System;

namespace Zenterix.GameAcceleratorProxy.Models;

internal class RecentToolItem
{
    public static RecentToolItem CreateDeltaforceMap()
    {
        return new RecentToolItem()
        {
            Id = ToolId.DeltaForceMap,
            Name = "三角洲行动",
            Type = 1,
            LastOpen = DateTime.Now
        };
    }
    
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public int Type { get; set; }
    public DateTime LastOpen { get; set; } = DateTime.MinValue;
}

internal class ToolId
{
    public const string DeltaForceMap = "DeltaForceMap";
    public const string GameAccelerator = "GameAccelerator";
}
