/*
 * Describes a single prop as an id, a name and a URL under Jce tags 0 to 2, despite the list-like
 * name. The two strings stay null unless they are set or decoded.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class BeginPropsList : JceStruct
    {
        public int iPropId { get; set; }
        public string sPropName { get; set; }
        public string sPropUrl { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iPropId = _is.Read(iPropId, 0, false);
            sPropName = _is.Read(sPropName, 1, false);
            sPropUrl = _is.Read(sPropUrl, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPropId, 0);
            _os.Write(sPropName, 1, false);
            _os.Write(sPropUrl, 2, false);
        }
    }
}
