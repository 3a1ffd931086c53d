/*
 * Maps one JSON entry with "name" and "md5" fields, as listed under "files" in VersionMetadata.
 */
using Newtonsoft.Json;

namespace BelvaTra.Update.Model
{
    class FileMd5Info
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("md5")]
        public string Md5 { get; set; }
    }
}
