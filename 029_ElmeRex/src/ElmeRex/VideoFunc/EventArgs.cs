/*
 * Event argument classes that each carry one value: an integer result, an integer value, or stream
 * info.
 */
using System;

namespace ElmeRex.VideoFunc
{
  public class EventStopArgs : EventArgs
  {
    public int iRet { get; set; }
  }

  public class EventVolumeArgs : EventArgs
  {
    public Int32 iValue { get; set; }
  }

  public class EventSteamInfoArgs : EventArgs
  {
    public QuaneRex.StreamInfo streamInfo { get; set; }
  };
}
