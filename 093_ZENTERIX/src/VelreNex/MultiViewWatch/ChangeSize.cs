/*
 * Jce-serialized message with a single 64-bit hWnd value, written and read at tag 0.
 */
using Wup.Jce;
namespace VelreNex.MultiViewWatch
{
  public   sealed class ChangeSize : JceStruct
    {
        public long hWnd { get; set; }
      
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
