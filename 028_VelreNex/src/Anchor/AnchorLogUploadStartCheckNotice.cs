/*
 * Carries one user id as a Jce struct under tag 0. Reading treats the field as optional, and
 * writing always emits it.
 */
using Wup.Jce;

namespace VelreNex.Anchor
{
    public class AnchorLogUploadStartCheckNotice : JceStruct
    {
        public long lUid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
    }
}
