/*
 * Two Jce message structs serialized by numbered tags: one carries a log directory, nick, process
 * id and version, and the other carries a single uid. ReadFrom passes false for every tag, so each
 * tag is optional and a missing tag leaves the property at its current value, which starts as ""
 * for strings and 0 for numbers.
 */
using Wup.Jce;
namespace VelreNex.Anchor 
{
public class StartAnchorLauncherNotice : JceStruct
  {
    public string sLogDir { get; set; } = "";
    public string sPresentNick { get; set; } = "";
    public long lPid { get; set; }
    public string sVersion { get; set; } = "";

    public override void ReadFrom(JceInputStream _is)
    {
      this.sLogDir = ((string) _is.Read(this.sLogDir, 0, false));
      this.sPresentNick = ((string) _is.Read(this.sPresentNick, 1, false));
      this.lPid = ((long) _is.Read(this.lPid, 2, false));
      this.sVersion = ((string) _is.Read(this.sVersion, 3, false));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.sLogDir, 0, true);
      _os.Write(this.sPresentNick, 1, true);
      _os.Write(this.lPid, 2);
      _os.Write(this.sVersion, 3, true);
    }
  }

  public class AnchorLogUploadStartCheckNotice : JceStruct
  {
    public long lUid { get; set; }
    public override void ReadFrom(JceInputStream _is)
    {
      this.lUid = ((long) _is.Read(this.lUid, 0, false));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lUid, 0);
    }
  }
}
