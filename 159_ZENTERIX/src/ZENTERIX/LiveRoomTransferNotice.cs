using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  /// <summary>
  /// Bundles a start-of-live notice and stream settings under tags 0 and 1. Neither property has an
  /// initial value, so both start null.
  /// </summary>
  public sealed class LiveRoomTransferNotice : JceStruct {
    public BeginLiveNotice tNotice {
      get; set;
    }

    public StreamSettingNotice tStreamSettingNotice {
      get; set;
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.tNotice, 0);
      _os.Write(this.tStreamSettingNotice, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.tNotice = (BeginLiveNotice)_is.Read<BeginLiveNotice>(this.tNotice, 0, false);
      this.tStreamSettingNotice = (StreamSettingNotice)_is.Read<StreamSettingNotice>(this.tStreamSettingNotice, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display<BeginLiveNotice>((BeginLiveNotice)this.tNotice, "tNotice");
      _jd.Display<StreamSettingNotice>((StreamSettingNotice)this.tStreamSettingNotice, "tStreamSettingNotice");
    }
  }
}
