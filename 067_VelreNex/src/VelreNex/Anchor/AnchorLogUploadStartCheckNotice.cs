/*
 * Carries one user id as a Jce struct, written to tag 0 and read back from tag 0 as an optional
 * field.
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
