/*
 * Pairs a parsed version, 0.0 by default, with its directory path.
 */
using System;

namespace Zenterix.GameServerProxy.Models
{
    public class VersionFolder
    {
        public Version Version { get; set; } = new Version();
        public string DirPath { get; set; } = "";
    }
}
