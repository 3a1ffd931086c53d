namespace SynoTec.ReCharge.Module {
  /// <summary>
  /// The script object the emulator game page calls ("external"); each call goes to the window's
  /// EmuJsCallInterface.
  /// </summary>
  public class EmuJsCallObject {
    readonly EmuJsCallInterface _callback;

    public EmuJsCallObject(EmuJsCallInterface callback) {
      _callback = callback;
    }

    public void getInstallState(AppInfo info, string cbName) => _callback?.OnJsCallGetInstallState(info, cbName);
    public void launchApp(AppInfo info, string cbName) => _callback?.OnJsCallLaunchApp(info, cbName);
    public void downloadApp(AppInfo info) => _callback?.OnJsCallDownloadApp(info);
    public void downloadProgress(AppInfo info, string cbName) => _callback?.OnJsCallDownloadProgress(info, cbName);
    public void launchPcGame(PcGameInfo info, string cbName) => _callback?.OnJsCallLaunchPcGame(info, cbName);
    public void quit() => _callback?.OnJsCallQuit();
    public void hide() => _callback?.OnJsCallHide();
    public void getAppDownProgress(AppInfo info) => _callback?.OnJsCallGetAppDownProgress(info);
    public void listenAppState(AppInfo info, string cbName) => _callback?.OnJsCallListenAppState(info, cbName);
    public void launchAppV2(AppInfo info, string cbName) => _callback?.OnJsCallLaunchAppV2(info, cbName);
    public void getDeviceInfo(string cbName) => _callback?.OnJsCallGetDeviceInfo(cbName);
    public void getChannelInfo(string cbName) => _callback?.OnJsCallGetChannelInfo(cbName);
    public string getUrls() => _callback?.GetUrls() ?? "";
    public void setTitle(string title) => _callback?.OnJsCallSetTitle(title);
    public void setWndSize(int width, int height) => _callback?.OnJsCallSetWndSize(width, height);
  }
}
