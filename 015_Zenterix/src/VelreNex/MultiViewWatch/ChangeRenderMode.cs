/*
 * Carries a render mode number at tag 0. It defaults to 1, which a read keeps when the tag is
 * absent.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public class ChangeRenderMode : JceStruct
    {
        public int RenderMode { get; set; } = 1;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.RenderMode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.RenderMode = _is.Read(this.RenderMode, 0, false);
        }
    }
}
