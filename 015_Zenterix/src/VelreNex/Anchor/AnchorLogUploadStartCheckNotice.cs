/*
 * Notice carrying one 64-bit id on tag 0. Unlike the other structs shown, it is not sealed and
 * does not override Display.
 */
using Wup.Jce;

namespace VelreNex.Anchor
{
    public class AnchorLogUploadStartCheckNotice : JceStruct
    {
        public long lUid { get; set; } = 0L;

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
    }
}
