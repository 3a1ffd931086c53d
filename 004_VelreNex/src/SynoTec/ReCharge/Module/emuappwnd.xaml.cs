/*
 * Hosts a web page in a draggable window and lets the page's script drive the window. OnLoaded
 * creates or reuses a WVReuseEx browser inside gdWeb, gives it the script object and loads _url if
 * one is already set. _isReady then tells RefreshPage and the token callback whether they may
 * navigate at once or must leave _url for OnLoaded to load. RefreshPage either asks BussinessProxy
 * for a tokened form of _baseUrl or falls back to _baseUrl with cookies cleared. The IsBind*
 * queries and getPidChangeCbName forward to the EmuJsCallback, and SetTitle, SetWndSize, DoHide
 * and DoClose can be called from off the UI thread.
 */
using SynoTec.MiniProgram;
using SynoTec.MiniProgram.CefSharpBrower;
using SynoTec.Model;
using SynoTec.MsgBus;
using SynoTec.ReCharge.Module.Ui;
using SynoTec.ReCharge.WeChatGame;
using BelvaTra.Management;
using BelvaTra.Tools;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Input;
using ModColor = System.Windows.Media.Color;
using ModColorConverter = System.Windows.Media.ColorConverter;

namespace SynoTec.ReCharge.Module {
  /// <summary>
  /// EmuAppWnd.xaml 的交互逻辑
  /// </summary>
  public partial class EmuAppWnd : Window {

    /// <summary>
    /// Holds the page's registered callback names; while it is null, every IsBind* query answers
    /// false and getPidChangeCbName answers empty.
    /// </summary>
    EmuJsCallback _jsCallBack;
    EmuJsCallObject _jsObject;
    public WVReuseEx _browser;
    /// <summary>
    /// Becomes true only when OnLoaded finishes without an exception; until then, navigation
    /// requests only store the URL in _url so that OnLoaded can load it.
    /// </summary>
    bool _isReady = false;
    string _url;           //当前URL
    string _baseUrl;       //原始URL
    string _guid;          //充值标识符
    IntPtr owner;

    public string Urls {
      get { return _url; }
    }

    private void OnLoaded(object sender, RoutedEventArgs e) {
      try {
        // A browser already assigned to _browser is reused rather than replaced, then attached to
        // gdWeb and given the script object.
        if (_browser == null) {
          _browser = new WVReuseEx(false);
          _browser.AddGridParrent(gdWeb);
        }
        _browser.AddGridParrent(gdWeb);
        _browser.SetJsObjcet(_jsObject);
        if (!string.IsNullOrEmpty(_url)) {
          _browser.NavigateUrl(_url);
        }
        _isReady = true;
      } catch (Exception ex) {
        LogHelper.LogError("OnLoaded Exception:" + ex.Message);
      }
    }

    int showCount = 0;
    private void OnPreviewKeyDown(object sender, KeyEventArgs e) {
      // Developer tools open on F12 only in a test environment or debug mode, and only while the
      // left Ctrl key is held.
      if (CefSharpHelp.Instance.IsTestEnv() || CenterInfo.Instance.bDebugMode) {
        if (e.Key == Key.F12 && Keyboard.IsKeyDown(Key.LeftCtrl)) {
          if (_browser != null) {
            _browser.ShowDevTools();
          }
        }
      }
    }

    /// <summary>
    /// 刷新页面
    /// </summary>
    public void RefreshPage() {
      try {
        // A logged-in user gets a token URL asynchronously; the callback accepts the reply only if
        // its context still matches the current _baseUrl, so replies for an older base URL are
        // dropped.
        if (CenterInfo.Instance.UserInfo.bLogined) {
          BussinessProxy.RequestWebTokenUrl(_baseUrl, _baseUrl, OnUrlsTokenCallBack);
        } else {
          // Logged out: cookies are cleared and the plain _baseUrl is used, loaded now only if the
          // browser is ready.
          _browser.CleanCookie();
          _url = _baseUrl;
          if (_isReady) {
            _browser.NavigateUrl(_url);
          }
        }
      } catch (Exception e) {
        LogHelper.LogError("RechargeWnd Exception: " + e.Message);
      }
    }

    /// <summary>
    /// 充值链接请求回调，可能是空地址
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="sUrl"></param>
    private void OnUrlsTokenCallBack(long uid, string sUrl, object context) {
      // Runs on the UI thread because it touches _url and the browser. sUrl is not checked, so an
      // empty address is stored and navigated to as it is.
      Helper.InvokeOnUIAsync(() => {
        if (context != null && _baseUrl == context.ToString()) {
          _url = sUrl;
          if (_isReady) {
            _browser.NavigateUrl(_url);
          }
        }
      });
    }

    public void SetTitle(string titleInfo) {
      if (string.IsNullOrEmpty(titleInfo)) {
        return;
      }
      // Empty titles are ignored; any other title is written to both the title label and the
      // window Title on the UI thread.
      Helper.InvokeOnUIAsync(() => {
        this.title.Content = base.Title = titleInfo;
        LogHelper.LogInfo(_url + ":setTitleInfo(" + title + ")");
      });
    }

    public void SetWndSize(int width, int height) {
      // A width or height of zero or less leaves that dimension unchanged; other values are
      // clamped to 100..1500, e.g. 2000 becomes 1500 and 50 becomes 100.
      Helper.InvokeOnUIAsync(() => {
        if (width > 0)
          this.Width = Math.Max(Math.Min(1500, width), 100);
        if (height > 0)
          this.Height = Math.Max(Math.Min(1500, height), 100);
      });
    }

    public void OnReady() {
      Helper.InvokeOnUIAsync(() => {
        LogHelper.LogInfo(_url ?? "");
      });
    }

    /// <summary>
    /// Returns false when there is no callback object or the check throws, so callers treat a
    /// failure as not bound.
    /// </summary>
    public bool IsBindListenAppInfo(string packageName) {
      try {
        if (_jsCallBack == null) {
          return false;
        }
        return _jsCallBack.IsBindListenAppInfo(packageName);
      } catch (Exception e) {
        LogHelper.LogError("IsBindAppInfo Exception: " + e.Message);
      }
      return false;
    }

    /// <summary>
    /// Returns the channel-info callback name the page registered, or an empty string.
    /// </summary>
    public string getPidChangeCbName() {
      try {
        if (_jsCallBack == null) {
          return "";
        }
        return _jsCallBack._bingPidChangeCbName;
      } catch (Exception e) {
        LogHelper.LogError("IsBindAppInfo Exception: " + e.Message);
      }
      return "";
    }

    public bool IsBindLaunchAppInfo(string packageName) {
      try {
        if (_jsCallBack == null) {
          return false;
        }
        return _jsCallBack.IsBindLaunchAppInfo(packageName);
      } catch (Exception e) {
        LogHelper.LogError("IsBindAppInfo Exception: " + e.Message);
      }
      return false;
    }

    public bool IsBindLaunchPcGameInfo(string sPackageName) {
      try {
        if (_jsCallBack == null) {
          return false;
        }
        return _jsCallBack.IsBindLaunchPcGameInfo(sPackageName);
      } catch (Exception e) {
        LogHelper.LogError("IsBindLaunchPcGameInfo Exception: " + e.Message);
      }
      return false;
    }

    public bool IsBindDownloadInfo(string packageName) {
      try {
        if (_jsCallBack == null) {
          return false;
        }
        return _jsCallBack.IsBindDownloadInfo(packageName);
      } catch (Exception e) {
        LogHelper.LogError("IsBindAppInfo Exception: " + e.Message);
      }
      return false;
    }

    public EmuJsCallInterface GetJsCallInterface() {
      try {
        return _jsCallBack;
      } catch (Exception ex) {
        LogHelper.LogError("RechargeWnd Exception: " + ex.Message);
      }
      return null;
    }

    protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
      try {
        this.Focus();
        base.OnMouseLeftButtonDown(e);
        // Every click focuses the window and gets base handling, but only presses within the top
        // 35 pixels start a drag.
        if (e.GetPosition(this).Y > 35)
          return;

        if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed) {
          this.DragMove();
        }
      } catch (Exception ex) {
        LogHelper.LogError(ex.Message);
      }
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e) {
      DoClose();
    }

    /// <summary>
    /// With switchUI true the change is posted to the UI thread, which suits callers on other
    /// threads such as the script callbacks; otherwise the caller must already be on the UI thread.
    /// </summary>
    public void DoHide(bool switchUI = false) {
      if (switchUI) {
        Helper.InvokeOnUIAsync(() => { this.WindowState = WindowState.Minimized; });
        return;
      }
      this.WindowState = WindowState.Minimized;
    }

    /// <summary>
    /// Makes the same thread choice as DoHide; exceptions from Close are logged instead of thrown.
    /// </summary>
    public void DoClose(bool switchUI = false) {
      if (switchUI) {
        Helper.InvokeOnUIAsync(() => {
          try {
            this.Close();
          } catch (Exception e) {
            LogHelper.LogError(e.Message ?? "");
          }
        });
        return;
      }
      try {
        this.Close();
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }

    /// <summary>
    /// Brings the window to the foreground through WinApi; a failure is only logged.
    /// </summary>
    public void ForegroundShow() {
      try {
        WinApi.SetForegroundWindowEx(this);
      } catch (Exception e) {
        LogHelper.LogError(e.Message ?? "");
      }
    }
  }
}
