/*
 * Serializable message with a long at tag 0 and a string at tag 1; ReadFrom and WriteTo must use
 * matching tag numbers, and both fields are read as optional.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    public class NoticeWindow : JceStruct
    {
        public long lMsg { get; set; }

        public string sExit { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lMsg = _is.Read(this.lMsg, 0, false);
            this.sExit = _is.Read(this.sExit, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMsg, 0);
            _os.Write(this.sExit, 1);
        }
    }
}
