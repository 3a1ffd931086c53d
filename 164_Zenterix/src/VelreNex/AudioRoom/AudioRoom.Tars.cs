/*
 * Wraps one raw byte list as a single Jce field at tag 0, which is written and read back under
 * that same tag.
 */
using System.Collections.Generic;

namespace VelreNex.AudioRoom
{
  public sealed class LiveRoomRecommandeEnter : Wup.Jce.JceStruct
  {
    public List<byte> vData { get; set; }

    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
      _os.Write(this.vData, 0);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
      this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 0, false);
    }
  }
}
