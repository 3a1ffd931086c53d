/*
 * Jce message carrying a raw byte payload, an lPid and a VideoPosition at tags 0 to 2. Bytes
 * starts null and stays null unless tag 0 is present, while videoPosition starts as a new object
 * that serves as the read default.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public  class RewardAdvList : JceStruct
    {
        public byte[] Bytes { get; set; } = null;
        public long lPid { get; set; }
        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = (byte[]) ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            videoPosition = (VideoPosition) ins.Read(videoPosition, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(videoPosition, 2);
        }
    }
}
