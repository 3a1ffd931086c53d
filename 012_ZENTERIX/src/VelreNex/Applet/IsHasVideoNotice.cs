using Wup.Jce;

namespace VelreNex.Applet
{
    // Posted on the bus with each room snapshot: whether the room shows video.
    public class IsHasVideoNotice : JceStruct
    {
        public bool bIsHasVideo { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bIsHasVideo = _is.Read(bIsHasVideo, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsHasVideo, 0);
        }
    }
}
