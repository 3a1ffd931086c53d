/*
 * Reads and writes a video id and video name as a Jce struct, under tags 0 and 1, where neither
 * field is required when read.
 */
using System.Media;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class ShowSearchVideo : JceStruct
    {
        public long lVid { get; set; }

        public string sVideoName { get; set; }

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
