/*
 * Carries the hWnd value as a long at tag 0. It starts at 0 and is kept on a read without the tag.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class ChangeSize : JceStruct
    {
        public long hWnd { get; set; } = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.hWnd = _is.Read(this.hWnd, 0, false);
        }
    }
}
