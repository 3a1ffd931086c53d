/*
 * Pairs a raw byte payload and an id with the video player's position as Jce tags 0, 1 and 2, the
 * same layout as RewardAdvList.
 */
using System;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class SmallWindmillMsg :JceStruct
    { 
      public byte[] Bytes { get; set; }
      public Int64 lPid { get; set; } 
      public override void ReadFrom(JceInputStream ins)
      {
        Bytes = ins.Read(Bytes, 0, false);
        lPid = ins.Read(lPid, 1, false);
        videoPosition = (VideoPosition) ins.Read<VideoPosition>(videoPosition, 2, false);
      }
      public override void WriteTo(JceOutputStream ous)
      {
        ous.Write(Bytes, 0);
        ous.Write(lPid, 1);
        ous.Write(videoPosition, 2);
      }
      /// <summary>
      /// Created up front rather than null, so tag 2 always has an object to write.
      /// </summary>
      public VideoPosition videoPosition { get; set; } = new VideoPosition();
    }
}
