using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Wup;
using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Layout;
using Zenterix.MiniProgram.Report;
using Zenterix.MsgBus;
using ZENTERIX;

namespace Zenterix.MiniProgram.Util
{
    /// <summary>
    /// Single shared instance through the static TheManager: the API manager every hosted page
    /// calls, and the programs opened from their entrance buttons.
    /// </summary>
    class MiniProgramsManager
    {
        public static MiniProgramsManager TheManager = new MiniProgramsManager();

        private readonly MiniProgramApiManager _apiManager = new MiniProgramApiManager();
        private readonly PopupIndeqWinMiniProgramManager _popupIndepWinManager = new PopupIndeqWinMiniProgramManager();
        private bool _initialized;
        private long _indepWindowId;
        private List<MiniProgramEntranceButton> _entranceButtons;

        /// <summary>
        /// Every room view calls it; the APIs are set up once.
        /// </summary>
        public void Initialize()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            _apiManager.Initialize();
        }

        public IApiInvoker GetNewMiniProgramApiInvoker(ExtMainTypeInfo extMainType)
        {
            return new MiniProgramApiInvoker(_apiManager, extMainType);
        }

        /// <summary>
        /// A logged-out user is asked to log in first; the program opens in a window of its own.
        /// </summary>
        public void ExecuteMiniProgram(ExtMain extMain)
        {
            if (!CenterInfo.Instance.bLogined)
            {
                LoginService.Instance.Login();
                return;
            }

            if (extMain == null)
            {
                return;
            }

            var window = new PopupIndepWindow(new ExtMainTypeInfo(extMain));
            window.SetInternalID(++_indepWindowId);
            _popupIndepWinManager.InsetPopupIndepWindow(_indepWindowId, window);
            window.Show();
        }
    
        /// <summary>
        /// The room's program list is asked again on entering (by user and room pid, no experience code);
        /// the buttons shown are hidden first either way.
        /// </summary>
        public void ResetMiniPrograms(bool bReload)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                NotifyButtonsUpdate(_entranceButtons, false);
                _entranceButtons = null;
            });

            if (bReload)
            {
                FetchMiniPrograms();
            }
        }

        private void FetchMiniPrograms()
        {
            var req = new GetProfileExtListReq
            {
                tId = CenterInfo.Instance.UserId(),
                uid = CenterInfo.Instance.lRoomPid,
                extExperienceCode = string.Empty
            };

            var tafReq = new TafReq
            {
                Pack = req.MakeupPacket("extQueryUI", "getProfileExtList")
            };
            tafReq.ActOnCall += (packet, reqid, ret, obj) => OnHandleGetMiniProgramList(packet);
            NetImpl.Req(tafReq);
        }

        private void OnHandleGetMiniProgramList(UniPacket packet)
        {
            try
            {
                var extMainList = packet?.PacketToResp<GetProfileExtListResp>()?.extMainList;
                if (extMainList != null && extMainList.Count > 0)
                {
                    MiniProgramReportProxy.ReportShowList(extMainList);
                }

                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    NotifyButtonsUpdate(_entranceButtons, false);
                    _entranceButtons = extMainList?.Select(extMain => new MiniProgramEntranceButton(extMain)).ToList();
                    NotifyButtonsUpdate(_entranceButtons, true);
                });
            }
            catch (Exception e)
            {
                Logging.Impl.Error($"Handle Get Mini Program List Failed! exception=>{e}", null);
            }
        }

        private static void NotifyButtonsUpdate(List<MiniProgramEntranceButton> buttonList, bool bShow)
        {
            if (buttonList == null || buttonList.Count == 0)
            {
                return;
            }

            MiniProgramImpl.TheInstance.actUpdateMiniProgramButtons?.Invoke(
                buttonList.Select(button => new MiniButtonInfo { bShow = bShow, button = button }).ToList());
        }
    }
}
