/*
 * Maps a JSON version description: version name, package md5, download url and a list of per-file
 * md5 entries under "files".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BelvaTra.Update.Model
{
    class VersionMetadata
    {
        [JsonProperty("version")] public string Version { get; set; }

        [JsonProperty("md5")] public string PackageMd5 { get; set; }

        [JsonProperty("url")] public string DownloadUrl { get; set; }
        
        [JsonProperty("files")]
        public IList<FileMd5Info> FileMd5Infos { get; set; }
        
    }
}
