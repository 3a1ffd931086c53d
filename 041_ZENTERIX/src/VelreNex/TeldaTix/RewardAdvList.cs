/*
 * Pairs a raw byte payload and an id with the video player's position as Jce tags 0, 1 and 2.
 * SmallWindmillMsg uses the same layout.
 */
using System;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class RewardAdvList :JceStruct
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
      /// Starts as a new VideoPosition rather than null, so WriteTo has an object for tag 2 even
      /// when nothing was read.
      /// </summary>
      public VideoPosition videoPosition { get; set; } = new VideoPosition();
    }
}
