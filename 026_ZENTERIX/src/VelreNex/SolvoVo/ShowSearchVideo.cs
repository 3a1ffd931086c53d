/*
 * Carries a video ID and name for the search box, reading and writing them as Jce fields tagged 0
 * and 1.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 搜索视频框实体
    /// </summary>
    public class ShowSearchVideo : Wup.Jce.JceStruct
    {
        public long lVid { get; set; }//视频ID
        public string sVideoName { get; set; }//视频名称
        /// <summary>
        /// Both fields are read as not required, and their tags must match those that WriteTo uses.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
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
