/*
 * Runs gift playback through a Unity service object and keeps the host app in step with it.
 * Callers use the lazy singleton: Initialize prepares the combo display and starts the service
 * when it is not running, then PlayUnityGift checks the service, hands it a notice and updates the
 * combo. The service calls back on start, finish and error. Each callback sends an
 * ExternalGiftStateNotice to the applet server as message type 4123, files a quality report tagged
 * with the last gift id, and starts or stops the combo through the UI helper.
 */
using VelreNex.Applet;
using VelreNex.NORRORIA;
using System;
using Wup;
using SynoTec.MiniProgram.Util;
using System.Linq;
using SynoTec.MsgBus;
using SynoTec.MiniProgram.Layout;
using SynoTec.Gift.Combo;
using SynoTec.Win32Api;
using BelvaTra.UI;

namespace SynoTec.Gift.Effect.UnityGift
{
    public class UnityGiftManager
    {
        /// <summary>
        /// Built on first access by the Lazy below, which calls the constructor without arguments,
        /// so the singleton always wraps the non-resident UnityServiceSing.
        /// </summary>
        public static UnityGiftManager Instance => lazyInstance.Value;
        /// <summary>
        /// Asks the service directly each time; Initialize and PlayUnityGift make the same check.
        /// </summary>
        public bool IsUnityReady => _service.IsRuning();

        private UnityServiceInterface _service;
        /// <summary>
        /// Tick count (100 ns units) stamped when the service reports that playback started;
        /// OnUnityPlayFinish subtracts it from the current ticks to report the duration. It stays 0
        /// until the first start callback.
        /// </summary>
        private long _playBegin;
        /// <summary>
        /// Prop id of the latest PlayUnityGift request, read by every later report. A request made
        /// while a gift is still playing replaces the id that the finish report will carry.
        /// </summary>
        private int _giftId;

        #region Lazy
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode runs this factory once, even when
        /// several threads read Instance at the same time.
        /// </summary>
        private static Lazy<UnityGiftManager> lazyInstance = new Lazy<UnityGiftManager>(
            () =>
            {
                return new UnityGiftManager();
            });
        #endregion

        /// <summary>
        /// isResident picks between the two service kinds. The three handlers are attached here,
        /// before any method of this object can start the service.
        /// </summary>
        public UnityGiftManager(bool isResident = false)
        {
            if (isResident)
                _service = new UnityServiceResident();
            else _service = new UnityServiceSing();
            _service.AddFinishEvent(this.OnUnityPlayFinish);
            _service.AddStartEvent(this.OnUnityPlayBegin);
            _service.AddErrorEvent(this.OnUnityError);
        }

        /// <summary>
        /// Any exception from stopping the service is swallowed without being logged, so callers
        /// never see a shutdown failure.
        /// </summary>
        public void Stop()
        {
            try
            {
                _service.StopService();
            }
            catch
            { }
        }

        /// <summary>
        /// ComboManager is initialized before the service may start, because the start callback
        /// calls ComboManager.Start. StartService is skipped when the service already runs, so a
        /// second call does not start it again.
        /// </summary>
        public void Initialize()
        {
            ComboManager.Instance.Initializer();
            if (!_service.IsRuning())
                StartUnityProcess();
        }

        public void RefreshUnityInfo()
        {
            _service.RefreshUnityInfo();
        }

        public void StartUnityProcess()
        {
            _service.StartService();
        }

        /// <summary>
        /// Builds a notice from fixed hard-coded values and plays it through the overload below. It
        /// returns quietly when the service cannot run Unity, and it logs exceptions instead of
        /// throwing them.
        /// </summary>
        public void PlayUnityGift()
        {
            try
            {
                if (!_service.CanRunUnity())
                { return; }
                var info = new UnityGiftNotice()
                {
                    arResourceId = 1,
                    spectrum2DResourceId = 2,
                    type = 0,
                    userId = "123456",
                    pid = 789,
                    configs = new System.Collections.Generic.Dictionary<string, string>()
                    {
                        ["iIsNeedUnity"] = "1",
                        ["iItemType"] = "21089",
                        ["sCustomText"] = "#呀哈哈烟花来咯",
                        ["sFireworksId"] = "#20230616143841020010AABAA",
                        ["sUserName"] = "demo_user01",
                        ["spdiygift_color"] = "#000000",
                    },
                    tGiftComboInfo = new GiftComboInfo
                    {
                        iPropId = 21215,
                        iResourceId = 0,
                        lUserId = 1649267103,
                        iComboCount = 3,
                        lComboId = 1686885191900,
                        iNumImgCount = 0,
                        iComboFrameIndex = 0,
                        sNick = "你好",
                        sPropName = "蛋蛋",
                        sAvatar = "https://www.bing.com/th?id=OVFT.BY9IGLSRE8cJsnoGn5jYUC&pid=News&w=80&h=80&c=14&rs=2&qlt=90",
                    }
                };
                PlayUnityGift(info);
            }
            catch (Exception e)
            {
                LogHelper.LogInfo(e.ToString());
            }
        }

        /// <summary>
        /// Reports kOpen first. It then reports kOpenFail with the reason CanNotRunUnity or
        /// ServiceNotRuning when either check fails, so every request produces an open report. A
        /// null tGiftComboInfo throws on the first line, lands in the catch and is only logged.
        /// </summary>
        public void PlayUnityGift(UnityGiftNotice info)
        {
            try
            {
                _giftId = info.tGiftComboInfo.iPropId;
                CenterInfo.UnityQuality(CenterInfo.UnityStatus.kOpen, $"{_giftId}",
                   _service.UnityVersion() ?? "", "", "pc.hypcexe.kiwi.base.view");
                if (!_service.CanRunUnity())
                {
                    CenterInfo.UnityQuality(CenterInfo.UnityStatus.kOpenFail, $"{_giftId}",
                      _service.UnityVersion() ?? "", "CanNotRunUnity", "pc.hypcexe.kiwi.base.view");
                    return;
                }
                if (!_service.IsRuning())
                {
                    CenterInfo.UnityQuality(CenterInfo.UnityStatus.kOpenFail, $"{_giftId}",
                     _service.UnityVersion() ?? "", "ServiceNotRuning", "pc.hypcexe.kiwi.base.view");
                    return;
                }
                // Set before either branch, so ComboManager always receives the combo info with
                // iGiftType 1.
                info.tGiftComboInfo.iGiftType = 1;
                // While a gift is already playing, the new notice is not passed to the service;
                // only the combo display receives the new combo info.
                if (_service.IsPlaying())
                {
                    Helper.InvokeOnUI(() => { ComboManager.Instance.UpdateCombo(info.tGiftComboInfo); });
                }
                else
                {
                    // PlayGift is called before the combo update is queued through the UI helper.
                    _service.PlayGift(info);
                    Helper.InvokeOnUI(() => { ComboManager.Instance.UpdateCombo(info.tGiftComboInfo); });
                }
            }
            catch (Exception e)
            {
                LogHelper.LogInfo(e.ToString());
            }
        }

        private void OnUnityPlayBegin(object obj)
        {
            try
            {
                // Stamped first, so the duration computed in OnUnityPlayFinish is measured from
                // this point.
                this._playBegin = DateTime.Now.Ticks;
                var notice = new ExternalGiftStateNotice();
                notice.Hwnd = (IntPtr)_service.GetParentHandle();
                notice.iGiftType = (int)ExternalGiftType.kTypeUnityGift;
                notice.iState = (int)ExternalGiftState.kUnityPlayBegin;
                // Uses the same message type and pack type as the finish and error callbacks; only
                // iState and sErrInfo tell the three apart.
                AppletMsg unityMsg = new AppletMsg()
                {
                    iMsgType = 4123,
                    vData = WupHelper.RespToBytes(notice).ToList()
                };
                AppletClient.Instance.SendToServer(unityMsg, PrimaryPackType.kSecPackTypeApplet);
                Helper.InvokeOnUI(() =>
                {
                    ComboManager.Instance.Start();
                    var largeView = (SyncWindow)SyncWindowManager.Instance.GetMirrowWindowByKey(1, "vap");
                    var mainWindow = SyncWindowManager.Instance.GetSyncWindowByKey(1);
                    // The mirror window keyed 1 and "vap" becomes owned by sync window 1. The cast
                    // throws if that window is not a SyncWindow.
                    largeView.Owner = mainWindow;
                    IntPtr handle = new System.Windows.Interop.WindowInteropHelper(largeView).Handle;
                    // Puts the main window directly behind the large view in z-order. NOMOVE and
                    // NOSIZE leave its position and size alone, and NOACTIVATE keeps the focus
                    // where it is.
                    Win32.SetWindowPos(new System.Windows.Interop.WindowInteropHelper(mainWindow).Handle, handle, 0, 0, 0, 0, (int)(SWP.NOMOVE | SWP.NOSIZE | SWP.NOACTIVATE | SWP.SHOWWINDOW));
                });
            }
            catch (Exception e)
            {
                LogHelper.LogInfo(e.ToString());
            }
        }

        private void OnUnityPlayFinish(object obj)
        {
            try
            {
                var notice = new ExternalGiftStateNotice();
                notice.Hwnd = (IntPtr)_service.GetParentHandle();
                notice.iGiftType = (int)ExternalGiftType.kTypeUnityGift;
                notice.iState = (int)ExternalGiftState.kUnityPlayOver;
                AppletMsg unityMsg = new AppletMsg()
                {
                    iMsgType = 4123,
                    vData = WupHelper.RespToBytes(notice).ToList()
                };
                AppletClient.Instance.SendToServer(unityMsg, PrimaryPackType.kSecPackTypeApplet);
                // The duration is in ticks. For example, a start at 1,000,000 and a finish at
                // 31,000,000 reports "30000000", which is 3 seconds. If no start callback ran,
                // _playBegin is 0 and the whole current tick count is reported.
                CenterInfo.UnityQuality(CenterInfo.UnityStatus.kOpenEnd, $"{_giftId}",
                    _service.UnityVersion() ?? "", $"{DateTime.Now.Ticks - _playBegin}", "pc.hypcexe.kiwi.base.view");
                // The combo stop goes through InvokeOnUIAsync here, while the error path uses
                // InvokeOnUI.
                Helper.InvokeOnUIAsync(() =>
                {
                    ComboManager.Instance.Stop();
                });
            }
            catch (Exception e)
            {
                LogHelper.LogInfo(e.ToString());
            }        
        }
        /// <summary>
        /// Reports the error to the server as play-over with sErrInfo set, and as kOpenFail with
        /// the error text, which is empty when obj is null.
        /// </summary>
        private void OnUnityError(string obj)
        {
            try
            {
                var notice = new ExternalGiftStateNotice();
                notice.Hwnd = (IntPtr)_service.GetParentHandle();
                notice.iGiftType = (int)ExternalGiftType.kTypeUnityGift;
                notice.iState = (int)ExternalGiftState.kUnityPlayOver;
                notice.sErrInfo = obj;
                LogHelper.LogInfo(notice.sErrInfo);
                AppletMsg unityMsg = new AppletMsg()
                {
                    iMsgType = 4123,
                    vData = WupHelper.RespToBytes(notice).ToList()
                };
                AppletClient.Instance.SendToServer(unityMsg, PrimaryPackType.kSecPackTypeApplet);
                CenterInfo.UnityQuality(CenterInfo.UnityStatus.kOpenFail, $"{_giftId}",
                    _service.UnityVersion() ?? "", obj ?? "", "pc.hypcexe.kiwi.base.view");
                Helper.InvokeOnUI(() =>
                {
                    ComboManager.Instance.Stop();
                });
            }
            catch (Exception e)
            {
                LogHelper.LogInfo(e.ToString());
            }
        }

        /// <summary>
        /// Acts only while a gift is playing. After SuspendPlay(true) it calls OnUnityPlayFinish
        /// itself, so the over notice, the duration report and the combo stop happen as for a
        /// normal finish.
        /// </summary>
        public void SuspendPlay()
        {
            try
            {
                if (_service.IsPlaying())
                {
                    _service.SuspendPlay(true);
                    OnUnityPlayFinish(null);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogInfo(e.ToString());
            }
        }
    }
}
