/*
 * Two data shapes with snake_case names: a stream start record with a URL, a codec flag and a
 * rate, and an internal mute setting whose strings default to empty and whose uri defaults to
 * 1200000.
 */
using System.Text.Json;
using System.Text.Json.Serialization ;

namespace Zenterix.HomePage.Model
{
    public class VideoStartInfo
    {
        public string flv_url { get; set; }
        public bool is_h265 { get; set; }
        public int rate { get; set; }
        public string rsp_flv_anticode { get; set; }
    }

    internal class SensitiveMuteSetting
    {
        public string broad_cast_group { get; set; } = "";
        public int need_mute { get; set; }
        public string uid { get; set; } = "";
        public int uri { get; set; } = 1200000;
    }
}
