/*
 * Carries a video's numeric id and name as a Jce struct, reading and writing them under matching
 * tags 0 and 1.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 字幕站搜索视频
    /// </summary>
    public class ShowSearchVideo : JceStruct
    {
        public long lVid { get; set; }
        public string sVideoName { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each tag passed here must match the one WriteTo uses for that field.
            lVid = _is.Read(lVid, 0, false);
            sVideoName = _is.Read(sVideoName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lVid, 0);
            _os.Write(sVideoName, 1, true);
        }
    }
}
