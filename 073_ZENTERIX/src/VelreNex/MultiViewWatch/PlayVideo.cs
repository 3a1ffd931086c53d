/*
 * Holds one video entry (a play flag, id, video index, nick and avatar URI) and converts it to and
 * from a Jce stream under field tags 0 to 4.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class PlayVideo : JceStruct
    {
        public bool bPlay { get; set; } = true;

        public long lPid { get; set; }

        public int iVideoIndex { get; set; }

        public string sNick { get; set; } = "";

        public string sAvatarUri { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            // Each tag number marks its field on the wire, and ReadFrom expects the same numbers,
            // so the two methods must change together.
            _os.Write(this.lPid, 0);
            _os.Write(this.iVideoIndex, 1);
            _os.Write(this.bPlay, 2);
            _os.Write(this.sNick, 3, true);
            _os.Write(this.sAvatarUri, 4, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as optional, and the property's current value is passed in.
            this.lPid = _is.Read(this.lPid, 0, false);
            this.iVideoIndex = _is.Read(this.iVideoIndex, 1, false);
            this.bPlay = _is.Read(this.bPlay, 2, false);
            this.sNick = _is.Read(this.sNick, 3, false);
            this.sAvatarUri = _is.Read(this.sAvatarUri, 4, false);
        }
    }
}
