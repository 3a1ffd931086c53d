/*
 * Pairs a numeric message value with a string, sent under tags 0 and 1 in that order by WriteTo
 * and read back the same way.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class NoticeWindow : JceStruct
    {
        public long lMsg { get; set; }

        public string sExit { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lMsg = (long)_is.Read(this.lMsg, 0, false);
            this.sExit = (string)_is.Read(this.sExit, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMsg, 0);
            _os.Write(this.sExit, 1);
        }
    }
}
