namespace SynoTec.ReCharge.Module {
  // The objects exchanged with the emulator game page (members as EmuJsCallback reads and fills them).

  public class AppInfo {
    public string PackageName { get; set; } = "";
    public string VersionName { get; set; } = "";
  }

  public class PcGameInfo {
    public string ShowName { get; set; } = "";
    public int GameId { get; set; }
  }

  public class DeviceInfo {
    public string sQIMEI { get; set; } = "";
    public string guid { get; set; } = "";
    public string mid { get; set; } = "";
  }

  public class CurrentChannelInfo {
    public string aSid { get; set; } = "";
    public long topSid { get; set; }
    public long subSid { get; set; }
    public long presenterId { get; set; }
    public string presenterName { get; set; } = "";
    public long currentUid { get; set; }
    public string currentNickName { get; set; } = "";
    public string currentLogoUrl { get; set; } = "";
    public string presenterLogoUrl { get; set; } = "";
    public long durationAfterJoinSuccess { get; set; }
    public int gameId { get; set; }
    public int subscribeState { get; set; }
    public int isLiving { get; set; }
  }

  public class DownloadProgress {
    public int State { get; set; }
    public int Progress { get; set; }
  }

  public class InstallState {
    public int State { get; set; }
  }

  public class AppState {
    public int State { get; set; }
    public int Progress { get; set; }
    public string PackageName { get; set; } = "";
  }

  public class LaunchState {
    public int State { get; set; }
    public string Desc { get; set; } = "";
  }

  public class LaunchStateV2 {
    public int State { get; set; }
    public string Desc { get; set; } = "";
    public string PackageName { get; set; } = "";
  }

  public class PcGameLaunchState {
    public int State { get; set; }
    public string GameName { get; set; } = "";
    public string Desc { get; set; } = "";
  }
}
