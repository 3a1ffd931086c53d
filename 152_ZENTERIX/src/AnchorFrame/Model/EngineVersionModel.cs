/*
 * Data holder for one engine version entry: Version and VersionPath default to empty, plus an
 * index and the update time as DateTime and string.
 */
using System;

namespace Zenterix.AnchorFrame.Model
{
    public class EngineVersionModel
    {
        public string Version { get; set; } = "";//传 ""
        public string VersionPath { get; set; } = "";//传 ""
        public int index { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UpdateTimeString { get; set; } = "";
    }
}
