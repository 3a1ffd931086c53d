/*
 * Jce structure for a presenter: tag 0 is the user id and tag 1 the nickname, read as optional
 * fields. Tags must match on both ends.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    class PresenterInfo : JceStruct
    {
        public long lUid { get; set; }
        public string sNick { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, false);
        }
    }
}
