/*
 * A model deserialized from Setting.json. Each property defaults to "", so any missing JSON key
 * leaves "".
 */
using System.Text.Json.Serialization;

namespace Zenterix.ExtraBoxs.Module.Welfare.Model
{
    public class PackageInfo
    {
        /// <summary>
        /// 1.0.0.0
        /// </summary>
        public string PackageVersion { get; set; } = "";
    
        public string DownloadUrl { get; set; } = "";

        public string Md5 { get; set; } = "";
    }
}
