/*
 * Jce message that carries a user's id, avatar and nickname. Each field is bound to a fixed tag,
 * which both sides of the wire must agree on.
 */
using Zenterix.CloudGame.CustomTaf;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.ApplyGameRequest
    /// </summary>
    public class ApplyGameRequest : JceStruct
    {
        public long lUid { get; set; }
        public string sAvatar { get; set; } = "";
        public string sNick { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Only tag 0, the uid, is read as required. The avatar and nickname are optional.
            this.lUid = _is.Read(this.lUid, 0, true);
            this.sAvatar = _is.Read(this.sAvatar, 1, false);
            this.sNick = _is.Read(this.sNick, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sAvatar, 1, false);
            _os.Write(this.sNick, 2, false);
        }
    }
}
