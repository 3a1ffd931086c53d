/*
 * Bridges the emulator web page and EmuAppViewModel. Each OnJsCall* entry stores the callback name
 * the page supplied, prefixed with "window.", in a dictionary keyed by package name (ShowName for
 * PC games), then starts the request on the view model. When state or progress is reported through
 * the On* methods, a GetBind* lookup finds the matching name, and the owning EmuAppWnd's browser
 * runs it with a small result object on the UI thread. V1 and V2 registrations are kept in
 * separate dictionaries and get different result shapes, so a page may use either. The IsBind*
 * methods let the window ask whether a package has any registration.
 */
using SynoTec.MiniProgram;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MsgBus;
using SynoTec.ReCharge.WeChatGame;
using BelvaTra.Management;
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace SynoTec.ReCharge.Module {
  public class EmuJsCallback : EmuJsCallInterface {
    EmuAppWnd _wnd;

    //记录绑定的信息
    Dictionary<string, string> _bindListenAppStateV1 = new Dictionary<string, string>();
    /// <summary>
    /// Maps a package name to its full "window."-prefixed V1 launch callback; a later call for the
    /// same package overwrites the earlier name.
    /// </summary>
    Dictionary<string, string> _bindLaunchAppV1      = new Dictionary<string, string>();

    /// <summary>
    /// V2 listeners receive an AppState carrying progress and the package name, where V1 listeners
    /// receive only an InstallState.
    /// </summary>
    Dictionary<string, string> _bindListenAppStateV2 = new Dictionary<string, string>();
    Dictionary<string, string> _bindLaunchAppV2      = new Dictionary<string, string>();
    Dictionary<string, string> _bindDownProgressV1   = new Dictionary<string, string>();
    /// <summary>
    /// Keyed by PcGameInfo.ShowName; OnLaunchPcGameInfo looks it up with the name it is given.
    /// </summary>
    Dictionary<string, string> _bingLaunchPcGame     = new Dictionary<string, string>();

    /// <summary>
    /// Unlike the dictionaries, this is stored without the "window." prefix and holds only the
    /// latest name; OnGetChannelInfo does nothing while it is empty.
    /// </summary>
    public string _bingPidChangeCbName = "";

    public EmuJsCallback(EmuAppWnd wnd) {
      _bindListenAppStateV2.Clear();
      _bindLaunchAppV2.Clear();
      // _wnd supplies the browser that every result is sent to.
      _wnd = wnd;
    }

    /// <summary>
    /// 查询APP的安装状态(V1,这里不挂钩后续的事件)
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cbName"></param>
    public override void OnJsCallGetInstallState(AppInfo info, string cbName) {
      try {
        // The page passes a bare function name, and the prefix makes it refer to a global function
        // of the page, e.g. "onState" becomes "window.onState".
        var cbNameFormat = "window." + cbName;
        // The name is stored before the request is issued, so a result reported straight away can
        // still find it. A null info throws on PackageName here and is only logged, leaving
        // nothing registered or requested.
        _bindListenAppStateV1[info.PackageName] = cbNameFormat;
        EmuAppViewModel.Instance.GetInstallState(info, this);
        LogHelper.LogInfo("InstallState (" + cbNameFormat + "): " + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 启动APP
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cbName"></param>
    public override void OnJsCallLaunchApp(AppInfo info, string cbName) {
      try {
        var cbNameFormat = "window." + cbName;
        // Registers for V1 launch results even when cbName is empty, unlike OnJsCallLaunchAppV2.
        _bindLaunchAppV1[info.PackageName] = cbNameFormat;
        EmuAppViewModel.Instance.LaunchApp(info);
        LogHelper.LogInfo("LaunchApp (" + cbNameFormat + "): " + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 下载APP
    /// </summary>
    /// <param name="info"></param>
    public override void OnJsCallDownloadApp(AppInfo info) {
      try {
        // Starts the download without a callback; progress reaches the page only for packages
        // registered through OnJsCallDownloadProgress.
        EmuAppViewModel.Instance.DownloadApp(info);
        LogHelper.LogInfo("DownloadApp : " + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 查询下载进度(V1)
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cbName"></param>
    public override void OnJsCallDownloadProgress(AppInfo info, string cbName) {
      try {
        var cbNameFormat = "window." + cbName;
        // Stored in the only download map, which is the one OnDownloadProgress reads.
        _bindDownProgressV1[info.PackageName] = cbNameFormat;
        EmuAppViewModel.Instance.DownloadProgress(info);
        LogHelper.LogInfo("DownloadProgress(" + cbNameFormat + "):" + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 启动Pc游戏
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cbName"></param>
    public override void OnJsCallLaunchPcGame(PcGameInfo info, string cbName) {
      try {
        var cbNameFormat = "window." + cbName;
        // PC games are keyed by ShowName rather than by a package name.
        _bingLaunchPcGame[info.ShowName] = cbNameFormat;
        EmuAppViewModel.Instance.LaunchPcGame(info);
        LogHelper.LogInfo("LaunchPcGame (" + cbNameFormat + "):" + info.ShowName + "/" + info.GameId);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override void OnJsCallQuit() {
      // Quit and hide arrive from script calls, so the window is asked to switch to the UI thread
      // itself.
      _wnd.DoClose(true);
    }

    public override void OnJsCallHide() {
      _wnd.DoHide(true);
    }

    /// <summary>
    /// 查询下载进度(V2)
    /// </summary>
    /// <param name="info"></param>
    public override void OnJsCallGetAppDownProgress(AppInfo info) {
      try {
        // Registers no callback, so progress from this V2 query is sent to the page only if the
        // same package was also registered through the V1 query.
        EmuAppViewModel.Instance.DownloadProgress(info);
        LogHelper.LogInfo("DownloadProgress(" + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 监听APP状态(V2)
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cbName"></param>
    public override void OnJsCallListenAppState(AppInfo info, string cbName) {
      try {
        // Stored in the V2 map, so OnInstallStateV2 sends this page an AppState with progress and
        // the package name.
        _bindListenAppStateV2[info.PackageName] = "window." + cbName;
        EmuAppViewModel.Instance.GetInstallState(info, this);
        LogHelper.LogInfo("OnJsCallListenAppState (" + cbName + "): " + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 启动APP(V2)
    /// </summary>
    /// <param name="info"></param>
    /// <param name="cbName"></param>
    public override void OnJsCallLaunchAppV2(AppInfo info, string cbName) {
      try {
        // An empty callback name cancels the whole V2 request: nothing is registered and the app
        // is not launched.
        if (string.IsNullOrEmpty(cbName)) {
          LogHelper.LogInfo("OnJsCallLaunchAppV2 cbName is Null");
          return;
        }
        _bindLaunchAppV2[info.PackageName] = "window." + cbName;
        EmuAppViewModel.Instance.LaunchApp(info);
        LogHelper.LogInfo("OnJsCallLaunchAppV2 (" + cbName + "): " + info.PackageName + "/" + info.VersionName);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// 获取设备信息
    /// </summary>
    /// <param name="cbName"></param>
    public override void OnJsCallGetDeviceInfo(string cbName) {
      try {
        // Without a callback name no device data is gathered; UserId(false) is read once per
        // field.
        if (!string.IsNullOrEmpty(cbName)) {
          var deviceInfo = new DeviceInfo();
          deviceInfo.sQIMEI = CenterInfo.Instance.UserId(false).sQIMEI;
          deviceInfo.guid = CenterInfo.Instance.UserId(false).sGuid;
          deviceInfo.mid = Utils.GetMachineId();
          LogHelper.LogInfo("OnJsCallGetDeviceInfo (" + cbName + "): [" + deviceInfo.sQIMEI + "]/[" + deviceInfo.guid + "]/[" + deviceInfo.mid + "]");
          var args = new object[] { deviceInfo };
          // The script call runs on the UI thread with the DeviceInfo as its only argument.
          Helper.InvokeOnUIAsync(() => { _wnd._browser.InvokeScript(cbName, args); });
        }
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override void OnJsCallGetChannelInfo(string cbName) {
      try {
        // Keeps the name so that later OnGetChannelInfo calls, which take no name, push channel
        // changes to the same function.
        _bingPidChangeCbName = cbName;
        OnGetChannelInfo();
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override void OnGetChannelInfo() {
      try {
        if (!string.IsNullOrEmpty(_bingPidChangeCbName)) {
          LogHelper.LogInfo(string.Format("OnJsCallGetChannelInfo ({0}): [{1}]", _bingPidChangeCbName, CenterInfo.Instance.lRoomPid));
          // The room pid fills topSid, subSid and presenterId alike; booleans are sent as 1 or 0,
          // and durationAfterJoinSuccess is always 0 here.
          var curChannelInfo = new CurrentChannelInfo() {
            aSid = "",
            topSid = CenterInfo.Instance.lRoomPid,
            subSid = CenterInfo.Instance.lRoomPid,
            presenterId = CenterInfo.Instance.lRoomPid,
            presenterName = CenterInfo.Instance.sRoomPresenterNick,
            currentUid = CenterInfo.Instance.UserId(false).lUid,
            currentNickName = CenterInfo.Instance.UserInfo.sNick,
            currentLogoUrl = CenterInfo.Instance.UserInfo.sAvatar,
            presenterLogoUrl = CenterInfo.Instance.sRoomPresenterAvatar,
            durationAfterJoinSuccess = 0,
            gameId = CenterInfo.Instance.iRoomGameID,
            subscribeState = CenterInfo.Instance.MiniProgramState.bCurPresenterSubscribe ? 1 : 0,
            isLiving = CenterInfo.Instance.bRoomLiving ? 1 : 0
          };
          var args = new object[] { curChannelInfo };
          // The lambda reads _bingPidChangeCbName when it runs, not when it is queued, so a name
          // changed in between is the one invoked; a null window or browser skips the call.
          Helper.InvokeOnUIAsync(() => { _wnd?._browser?.InvokeScript(_bingPidChangeCbName, args); });
        }
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override string GetUrls() {
      return _wnd.Urls;
    }

    public override void OnJsCallSetTitle(string title) {
      _wnd?.SetTitle(title);
    }

    public override void OnJsCallSetWndSize(int width, int height) {
      _wnd?.SetWndSize(width, height);
    }
    public override void OnDownloadProgress(string packageName, int state, int progress) {
      try {
        // An unregistered package yields an empty name, which skips the script call but is still
        // logged.
        var downcbName = GetBindDownloadFunV1(packageName);
        if (_wnd != null && !string.IsNullOrEmpty(downcbName)) {
          DownloadProgress downloadPrgree = new DownloadProgress();
          downloadPrgree.State = state;
          downloadPrgree.Progress = progress;
          var args = new object[] { downloadPrgree };
          Helper.InvokeOnUIAsync(() => {
            _wnd._browser.InvokeScript(downcbName, args);
          });
        }
        LogHelper.LogInfo(string.Format("{0}:{1}({2}/{3})", downcbName, packageName, state, progress));
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override void OnInstallStateV2(string packageName, int state, int Progress) {
      try {
        // One report can reach both a V1 and a V2 callback for the same package: V1 gets only the
        // state, while V2 also gets progress and the package name.
        var cbNameV1 = GetBindListenAppFunV1(packageName);
        if (_wnd != null && !string.IsNullOrEmpty(cbNameV1)) {
          InstallState intall = new InstallState();
          intall.State = state;
          var args = new object[] { intall };
          Helper.InvokeOnUIAsync(() => {
            _wnd._browser.InvokeScript(cbNameV1, args);
          });
        }
        LogHelper.LogInfo(string.Format("{0}:{1} ({2})", cbNameV1, packageName, state));
        var cbName = GetBindListenAppFunV2(packageName);
        if (_wnd != null && !string.IsNullOrEmpty(cbName)) {
          AppState intall = new AppState();
          intall.State = state;
          intall.Progress = Progress;
          intall.PackageName = packageName;
          var args = new object[] { intall };
          Helper.InvokeOnUIAsync(() => {
            _wnd._browser.InvokeScript(cbName, args);
          });
        }
        LogHelper.LogInfo(string.Format("{0}:{1} ({2})", cbName, packageName, state));
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override void OnLaunchStateV2(string packageName, int state, string desc) {
      try {
        // Uses the same two-way send as OnInstallStateV2: V1 gets state and description, and V2
        // also gets the package name. Only the V2 name is logged.
        var cbNameV1 = GetBindLaunchAppFunV1(packageName);
        if (_wnd != null && !string.IsNullOrEmpty(cbNameV1)) {
          LaunchState launchState = new LaunchState();
          launchState.State = state;
          launchState.Desc = desc;
          var args = new object[] { launchState };
          Helper.InvokeOnUIAsync(() => {
            _wnd._browser.InvokeScript(cbNameV1, args);
          });
        }

        var cbName = GetBindLaunchAppFunV2(packageName);
        if (_wnd != null && !string.IsNullOrEmpty(cbName)) {
          LaunchStateV2 launchState = new LaunchStateV2();
          launchState.State = state;
          launchState.Desc = desc;
          launchState.PackageName = packageName;
          var args = new object[] { launchState };
          Helper.InvokeOnUIAsync(() => {
            _wnd._browser.InvokeScript(cbName, args);
          });
        }
        LogHelper.LogInfo(string.Format("{0}:{1} ({2})", cbName, packageName, state));
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    public override void OnLaunchPcGameInfo(string packageName, int state, string desc) {
      try {
        // packageName is matched against the ShowName keys stored by OnJsCallLaunchPcGame and is
        // sent back as GameName.
        var cbName = GetBindLaunchPcGameFun(packageName);
        if (_wnd != null && !string.IsNullOrEmpty(cbName)) {
          PcGameLaunchState launchState = new PcGameLaunchState();
          launchState.State = state;
          launchState.GameName = packageName;
          launchState.Desc = desc;
          var args = new object[] { launchState };
          Helper.InvokeOnUIAsync(() => {
            _wnd._browser.InvokeScript(cbName, args);
          });
        }
        LogHelper.LogInfo(string.Format("{0}:{1} ({2})", cbName, packageName, state));
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// Each GetBind* lookup returns an empty string for an unregistered package; a null packageName
    /// makes ContainsKey throw, which is logged and also yields an empty string.
    /// </summary>
    public string GetBindListenAppFunV1(string packageName) {
      try {
        if (_bindListenAppStateV1 == null || !_bindListenAppStateV1.ContainsKey(packageName)) {
          return "";
        }
        return _bindListenAppStateV1[packageName];
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
      return "";
    }

    public string GetBindLaunchAppFunV1(string packageName) {
      try {
        if (_bindLaunchAppV1 == null || !_bindLaunchAppV1.ContainsKey(packageName)) {
          return "";
        }
        return _bindLaunchAppV1[packageName];
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
      return "";
    }

    public string GetBindListenAppFunV2(string packageName) {
      try {
        if (_bindListenAppStateV2 == null || !_bindListenAppStateV2.ContainsKey(packageName)) {
          return "";
        }
        return _bindListenAppStateV2[packageName];
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
      return "";
    }

    public string GetBindDownloadFunV1(string packageName) {
      try {
        if (_bindDownProgressV1 == null || !_bindDownProgressV1.ContainsKey(packageName)) {
          return "";
        }
        return _bindDownProgressV1[packageName];
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
      return "";
    }

    public string GetBindLaunchAppFunV2(string packageName) {
      try {
        if (_bindLaunchAppV2 == null || !_bindLaunchAppV2.ContainsKey(packageName)) {
          return "";
        }
        return _bindLaunchAppV2[packageName];
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
      return "";
    }

    public string GetBindLaunchPcGameFun(string packageName) {
      try {
        if (_bingLaunchPcGame == null || !_bingLaunchPcGame.ContainsKey(packageName)) {
          return "";
        }
        return _bingLaunchPcGame[packageName];
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
      return "";
    }

    /// <summary>
    /// True if either the V1 or the V2 launch map holds the package.
    /// </summary>
    public bool IsBindLaunchAppInfo(string packageName) {
      try {
        if ((_bindLaunchAppV1 != null && _bindLaunchAppV1.ContainsKey(packageName)) ||
            (_bindLaunchAppV2 != null && _bindLaunchAppV2.ContainsKey(packageName))) {
          return true;
        }
        return false;
      } catch (Exception e) {
        LogHelper.LogError("IsBindLaunchAppInfo Exception: " + e.Message);
      }
      return false;
    }

    /// <summary>
    /// The key must be the ShowName used when the game was registered.
    /// </summary>
    public bool IsBindLaunchPcGameInfo(string packageName) {
      try {
        if (_bingLaunchPcGame != null && _bingLaunchPcGame.ContainsKey(packageName)) {
          return true;
        }
        return false;
      } catch (Exception e) {
        LogHelper.LogError("IsBindLaunchPcGameInfo Exception: " + e.Message);
      }
      return false;
    }

    /// <summary>
    /// A registration in either listen map counts.
    /// </summary>
    public bool IsBindListenAppInfo(string packageName) {
      try {
        if ((_bindListenAppStateV2 != null && _bindListenAppStateV2.ContainsKey(packageName)) ||
            (_bindListenAppStateV1 != null && _bindListenAppStateV1.ContainsKey(packageName))) {
          return true;
        }
        return false;
      } catch (Exception e) {
        LogHelper.LogError("IsBindListenAppInfo Exception: " + e.Message);
      }
      return false;
    }

    /// <summary>
    /// Only V1 progress registrations count, since the V2 progress query stores none.
    /// </summary>
    public bool IsBindDownloadInfo(string packageName) {
      try {
        if (_bindDownProgressV1 != null && _bindDownProgressV1.ContainsKey(packageName)) {
          return true;
        }
        return false;
      } catch (Exception e) {
        LogHelper.LogError("IsBindDownloadInfo Exception: " + e.Message);
      }
      return false;
    }
  }
}
