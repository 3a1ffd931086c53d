/*
 * Pairs a byte payload and a long id with a VideoPosition on tags 0, 1 and 2, read and written in
 * that order.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class RewardAdvList : JceStruct
    {
        public byte[] Bytes { get; set; }
        public long lPid { get; set; }
        /// <summary>
        /// Starts non-null so the tag 2 read has an instance to fill from.
        /// </summary>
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
