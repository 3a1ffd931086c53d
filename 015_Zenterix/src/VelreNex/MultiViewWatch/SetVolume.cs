/*
 * Sets the volume for one hWnd value, sending the handle at tag 0 and the volume at tag 1.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class SetVolume : JceStruct
    {
        public long hWnd { get; set; } = 0;

        /// <summary>
        /// 音量大小 [0~100]
        /// </summary>
        public int volume { get; set; } = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
            // The volume is written as given; nothing here keeps it inside the documented range.
            _os.Write(this.volume, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.hWnd = _is.Read(this.hWnd, 0, false);
            this.volume = _is.Read(this.volume, 1, false);
        }
    }
}
