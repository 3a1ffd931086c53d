/*
 * Jce-serialized message carrying one integer render mode at tag 0, defaulting to 1.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public class ChangeRenderMode : JceStruct
    {
        public int RenderMode { get; set; } = 1;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(RenderMode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Passing the current value and false lets a missing tag leave RenderMode unchanged.
            RenderMode = _is.Read(RenderMode, 0, false);
        }
    }
}
