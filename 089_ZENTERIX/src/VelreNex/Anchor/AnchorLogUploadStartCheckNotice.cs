/*
 * Message holding one long, lUid, written to JCE at tag 0 and read back as optional, so a missing
 * tag keeps the current value.
 */
namespace VelreNex.Anchor
{
    public class AnchorLogUploadStartCheckNotice : Wup.Jce.JceStruct
    {
        public long lUid { get; set; }
        #region 序列化/反序列化
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
        #endregion

        public AnchorLogUploadStartCheckNotice() { }
    }
}
