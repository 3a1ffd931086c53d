/*
 * Plain holder for starting playback: FLV URL, H.265 flag, bit rate and anticode string.
 */
namespace Zenterix.HomePageEx2.Model
{
    public class VideoStartInfo
    {
        public string sFlvUrl { get; set; }
        public bool bIsH265 { get; set; }
        public int iBitRate { get; set; }
        public string sFlvAnticode { get; set; }
    }
}
