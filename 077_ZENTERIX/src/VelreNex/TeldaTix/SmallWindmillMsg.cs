/*
 * Has the same three fields on the same tags as RewardAdvList: a byte payload on tag 0, a long id
 * on tag 1 and a VideoPosition on tag 2.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class SmallWindmillMsg : JceStruct
    {
        public byte[] Bytes { get; set; }
        public long lPid { get; set; }
        public VideoPosition videoPosition { get; set; } = new VideoPosition();
        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            videoPosition = (VideoPosition)ins.Read(videoPosition, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(videoPosition, 2);
        }
    }
}
