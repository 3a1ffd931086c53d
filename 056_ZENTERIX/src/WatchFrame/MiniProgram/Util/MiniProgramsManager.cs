/*
 * Coordinates the mini program feature through the shared TheManager instance. It fetches the
 * user's mini program list, shows one bottom-bar entrance button per entry, opens windows through
 * MiniProgramHostWinManager and routes dev messages to the matching window. A login change closes
 * every window and unregisters the message groups. ResetMiniPrograms(true) also sends the list
 * request; its response registers groups, reports the list and, on the UI thread, hides the old
 * buttons before showing the new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DEV;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using Zenterix.WatchFrame.MiniProgram.Api.Message;
using Zenterix.WatchFrame.MiniProgram.Api.Message.Dev;
using Zenterix.WatchFrame.MiniProgram.Layout;
using Zenterix.WatchFrame.MiniProgram.Report;
using ZENTERIX;
using Wup;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class MiniProgramsManager
    {
        public static MiniProgramsManager TheManager = new MiniProgramsManager();

        public void Initialize()
        {
            _mHostWndManager.Initialize();

            var centerInfo = global::MsgBus.CenterInfo.Instance();
            centerInfo.ActLoginState += OnHandleLoginProxyLoginEvent;
            // Each pushed dev message goes to the window whose extUuid is in the message header;
            // if no such window is open, SendEvent drops the message.
            _devMessageCenter.EventHandleDevMessageEventPush += message =>
            {
                _mHostWndManager.SendEvent(message.header.extUuid, invoker =>
                {
                    invoker?.PushMessage(TopicMessage.OfDev(message));
                });
            };
        }

        private void OnHandleLoginProxyLoginEvent(long lUid, bool bLogin)
        {
            // Both login and logout land here, and both arguments are ignored; windows and groups
            // are torn down without a refetch.
            ResetMiniPrograms(false);
        }

        public void ResetMiniPrograms(bool bReload)
        {
            _mHostWndManager.CleanUp();
            _devMessageCenter.UnRegisterGroups();

            if (bReload)
            {
                FetchMiniPrograms();
            }
        }

        private void FetchMiniPrograms()
        {
            // The request is built from the current user id, lRoomPid and an empty experience
            // code.
            var req = new GetProfileExtListReq
            {
                tId             = global::MsgBus.CenterInfo.Instance().UserId(false),
                uid             = global::MsgBus.CenterInfo.Instance().lRoomPid,
                extExperienceCode = string.Empty
            };

            var taf = new TafReq
            {
                Pack = WupHelper.MakeupPacket(req, "extQueryUI", "getProfileExtList")
            };

            // The callback is attached before NetRequest so the response handler is in place when
            // the request goes out.
            taf.act += OnHandleGetMiniProgramList;

            Zenterix.MessageBus.NetImpl.Impl.NetRequest(taf);
        }

        private void OnHandleGetMiniProgramList(UniPacket packet)
        {
            try
            {
                var resp = WupHelper.PacketToResp<GetProfileExtListResp>(packet);

                var extMainList = resp?.extMainList;
                // A null or empty list skips registration and reporting, but the UI step below
                // still runs: the old buttons are hidden and _entranceButtons becomes null or
                // empty.
                if (extMainList != null && extMainList.Count > 0)
                {
                    _devMessageCenter.RegisterGroups(extMainList);

                    MiniProgramReportProxy.ReportShowList(extMainList);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                      {
                                                          // Old buttons are hidden before the field is
                                                          // replaced, because afterwards nothing refers to
                                                          // them.
                                                          NotifyBottomBarLayoutUpdate(_entranceButtons, false);
                                                          _entranceButtons = resp?.extMainList?
                                                                                  .Select(extMain =>
                                                                                              new MiniProgramEntranceButton
                                                                                                      (extMain))
                                                                                  .ToList();
                                                          // With a null response the new list is null and
                                                          // NotifyBottomBarLayoutUpdate returns at once, so no
                                                          // buttons are shown.
                                                          NotifyBottomBarLayoutUpdate(_entranceButtons, true);
                                                      });
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Handle Get Mini Program List Failed! exception=>{e}"));
            }
        }

        public void ExecuteMiniProgram(ExtMain extMain)
        {
            // The login check comes first, so a logged-out user gets the login window even when
            // extMain is null.
            if (!global::MsgBus.CenterInfo.Instance().bLogined)
            {
                var reqLoginWnd = new ReqLoginWnd();
                Impl.PostMessage(reqLoginWnd);
                return;
            }

            if (extMain == null)
            {
                return;
            }

            _mHostWndManager.ShowMiniProgram(extMain);
        }

        public void SetRegisterList(Dictionary<long, Action<long, List<byte>>> dict)
        {
            _devMessageCenter.SetRegisterList(dict) ;
        }

        public void CloseMiniProgram(string closedExtUuid)
        {
            RemoveMiniProgramButton(closedExtUuid);
            _mHostWndManager.CloseWindow(closedExtUuid);
        }

        private void RemoveMiniProgramButton(string closedExtUuid)
        {
            if (_entranceButtons == null)
            {
                return;
            }

            // Only the first match is removed; breaking right after Remove keeps the Where
            // enumeration from continuing over a list that has just changed, which would throw.
            foreach (var entranceButton in _entranceButtons
                                          .Where(entranceButton => entranceButton.IsTarget(closedExtUuid)))
            {
                _entranceButtons.Remove(entranceButton);
                NotifyBottomBarLayoutUpdate(new List<MiniProgramEntranceButton> {entranceButton}, false);
                break;
            }
        }

        public List<ExtMain> GetExtListByExtId(string extUuid)
        {
            try
            {
                // No match gives an empty list; a null _entranceButtons throws inside Where, and
                // that is logged and turned into a null result.
                return _entranceButtons.Where(entranceButton => entranceButton.IsTarget(extUuid))
                                       .Select(entranceButton => entranceButton.ExtMain)
                                       .ToList();
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Get ExtList By ExtId Failed! extUuid=>{extUuid}, exception=>{e}"));
                return null;
            }
        }

        private void NotifyBottomBarLayoutUpdate(List<MiniProgramEntranceButton> buttonList, bool bShow)
        {
            if (buttonList == null)
            {
                return;
            }

            // All buttons go out in one bus message with weight 0, each shown or hidden according
            // to bShow.
            var showBtns = new ShowActivityButtons {activityButtonType = ActivityButtonType.BtnMiniProgram};
            foreach (var entranceButton in buttonList)
            {
                showBtns.activityButtonDataList.Add(new DIYActivityButtonData
                {
                    bShow        = bShow,
                    frameworkElement = entranceButton,
                    sEnterName   = entranceButton.GetExtName(),
                    weight       = 0
                });
            }

            Impl.PostMessage(showBtns);
        }

        public void SetMiniProgramHotState(string extUuid, bool bHot)
        {
            // The lookup runs on the caller's thread; the IsHot change is queued to the UI thread
            // because the button is a WPF element used as the bar's frameworkElement.
            var targetEntranceButton = _entranceButtons?.FirstOrDefault(entranceButton => entranceButton.IsTarget(extUuid));
            if (targetEntranceButton == null)
            {
                return;
            }

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                  {
                                                      targetEntranceButton.IsHot = bHot;
                                                  });
        }

        private readonly MiniProgramHostWinManager _mHostWndManager = new MiniProgramHostWinManager();
        /// <summary>
        /// Null until a list response arrives; it is replaced only on the UI thread but read from
        /// whatever thread calls the lookup methods.
        /// </summary>
        private List<MiniProgramEntranceButton> _entranceButtons;
        private readonly DevMessageCenter _devMessageCenter = new DevMessageCenter();
    }
}
