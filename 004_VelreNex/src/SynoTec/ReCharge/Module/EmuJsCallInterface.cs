namespace SynoTec.ReCharge.Module {
  /// <summary>
  /// What the emulator game page may ask (OnJsCall…) and the state events sent back to it.
  /// </summary>
  public abstract class EmuJsCallInterface {
    public abstract void OnJsCallGetInstallState(AppInfo info, string cbName);
    public abstract void OnJsCallLaunchApp(AppInfo info, string cbName);
    public abstract void OnJsCallDownloadApp(AppInfo info);
    public abstract void OnJsCallDownloadProgress(AppInfo info, string cbName);
    public abstract void OnJsCallLaunchPcGame(PcGameInfo info, string cbName);
    public abstract void OnJsCallQuit();
    public abstract void OnJsCallHide();
    public abstract void OnJsCallGetAppDownProgress(AppInfo info);
    public abstract void OnJsCallListenAppState(AppInfo info, string cbName);
    public abstract void OnJsCallLaunchAppV2(AppInfo info, string cbName);
    public abstract void OnJsCallGetDeviceInfo(string cbName);
    public abstract void OnJsCallGetChannelInfo(string cbName);
    public abstract void OnGetChannelInfo();
    public abstract string GetUrls();
    public abstract void OnJsCallSetTitle(string title);
    public abstract void OnJsCallSetWndSize(int width, int height);
    public abstract void OnDownloadProgress(string packageName, int state, int progress);
    public abstract void OnInstallStateV2(string packageName, int state, int Progress);
    public abstract void OnLaunchStateV2(string packageName, int state, string desc);
    public abstract void OnLaunchPcGameInfo(string packageName, int state, string desc);
  }
}
