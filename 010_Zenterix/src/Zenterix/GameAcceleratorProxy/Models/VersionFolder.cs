/*
 * Pairs a Version, default 0.0, with a directory path string.
 */
using System;

namespace Zenterix.GameAcceleratorProxy.Models;

internal class VersionFolder
{
    public Version Version { get; set; } = new Version();
    public string DirPath { get; set; } = "";
}
