/*
 * Carries one integer video index at Jce tag 0, shared by ReadFrom and WriteTo; an absent tag on
 * read leaves it at 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class CurVideoIndexNotice : JceStruct
    {
        public int VideoIndex { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            VideoIndex = _is.Read(VideoIndex, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoIndex, 0);
        }
    }
}
