/*
 * Data holder for starting a video: a FLV URL, an H.265 flag, a rate and the rsp_flv_anticode
 * string.
 */
namespace Zenterix.PlayerModel.Model
{
    public class VideoStartInfo
    {
        public string flv_url{get;set;}
        public bool is_h265 { get; set; }
        public int rate { get; set; }
        public string rsp_flv_anticode {get;set; }
    }
}
