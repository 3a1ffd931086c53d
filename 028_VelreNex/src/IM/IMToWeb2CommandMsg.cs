/*
 * Packs an integer command id (tag 0) and a string parameter (tag 1). The parameter starts empty,
 * so a decode without tag 1 leaves an empty string rather than null.
 */
using Wup.Jce;

namespace VelreNex.IM
{
    public class IMToWeb2CommandMsg : JceStruct
    {
        public int iCommandId { get; set; }
        public string sParam { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            iCommandId = _is.Read(iCommandId, 0, false);
            sParam = _is.Read(sParam, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCommandId, 0);
            _os.Write(sParam, 1);
        }
    }
}
