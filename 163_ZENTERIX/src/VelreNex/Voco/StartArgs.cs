/*
 * Bundles launch arguments into one tagged struct: a pipe name, room and user ids, a token with
 * its type, a one-time token and two more strings, under tags 0 to 7 in declaration order. Strings
 * default to empty and numbers to 0, and ReadFrom keeps those values for any tag missing from the
 * input.
 */
using Wup.Jce;
namespace VelreNex.Voco
{
    public class StartArgs : JceStruct
    {
        public string sPipeName { get; set; } = "";
        public long lRoomId { get; set; }
        public long lUid { get; set; }
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }
        public string sOnceToken { get; set; } = "";
        public string sMid { get; set; } = "";
        public string sCha { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            this.sPipeName = _is.Read(this.sPipeName, 0, false);
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
            this.sToken = _is.Read(this.sToken, 3, false);
            this.iTokenType = _is.Read(this.iTokenType, 4, false);
            this.sOnceToken = _is.Read(this.sOnceToken, 5, false);
            this.sMid = _is.Read(this.sMid, 6, false);
            this.sCha = _is.Read(this.sCha, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The numeric fields at tags 1, 2 and 4 are written without the extra true argument
            // that the strings take. The order here must mirror ReadFrom.
            _os.Write(this.sPipeName, 0, true);
            _os.Write(this.lRoomId, 1);
            _os.Write(this.lUid, 2);
            _os.Write(this.sToken, 3, true);
            _os.Write(this.iTokenType, 4);
            _os.Write(this.sOnceToken, 5, true);
            _os.Write(this.sMid, 6, true);
            _os.Write(this.sCha, 7, true);
        }
    }
}
