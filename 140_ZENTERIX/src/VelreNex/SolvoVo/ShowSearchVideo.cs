/*
 * Maps a search-result video entry to the Jce wire format. ReadFrom and WriteTo must agree on
 * tags: 0 for the video id, 1 for its name.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class ShowSearchVideo : JceStruct
    {
        public long lVid { get; set; }

        public string sVideoName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both fields are read as optional, so a missing tag leaves the current value in
            // place.
            this.lVid = _is.Read(this.lVid, 0, false);
            this.sVideoName = _is.Read(this.sVideoName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lVid, 0);
            _os.Write(sVideoName, 1, true);
        }
    }
}
