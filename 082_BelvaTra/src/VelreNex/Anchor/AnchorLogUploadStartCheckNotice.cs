/*
 * Carries one user id, lUid, written as JCE tag 0 and read back as an optional field.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Anchor
{
    /**
     * 主播日志上传事件
     */
    public class AnchorLogUploadStartCheckNotice : JceStruct
    {
        public long lUid { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
    }
}
