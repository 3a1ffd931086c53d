/*
 * PlayVideo writes the player id at tag 0 and the stream index at tag 1, and restores both from
 * the same tags.
 */
namespace VelreNex.AudioRoom.TeamPlay
{
  /// <summary>播放某一个视频源（播放外部分享的视频，或者某个玩家的视频）</summary>
  public sealed class PlayVideo : Wup.Jce.JceStruct
  {
    /// <summary>对应source的Pid参数「optional 需要SDK自动取流减少等待时间到1s时设置」</summary>
    public long lPid { get; set; }

    /// <summary>分享视频时的流索引，需要与DataPipe传过来的索引一致</summary>
    public int iVideoIndex { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      _os.Write(this.lPid, 0);
      _os.Write(this.iVideoIndex, 1);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      this.lPid = _is.Read(this.lPid, 0, false);
      // The current values are passed as defaults, so any missing tag leaves its field at 0 on a
      // fresh instance.
      this.iVideoIndex = _is.Read(this.iVideoIndex, 1, false);
    }
  }
}
