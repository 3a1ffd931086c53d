/*
 * Singleton view model that loads a room list from the network and feeds it to a bound collection
 * in pages of ten. ReqLivingItem allows one call per five seconds, marks the state as loading and
 * sends the request. OnCallLivesRsp sets the state from the outcome and, on the UI thread, buffers
 * every returned room in vLivesTemp and shows the first ten in vLives. IncreaseLivesItem appends
 * the next ten from that buffer, and GoRoomCommand posts a message carrying the chosen room's id.
 */
using ZENTERIX;
using BelvaTra.Net;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.VocoAgent.UI;
using BelvaTra.VocoAgent;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Wup;
using VelreNex.Voco;

namespace BelvaTra.VocoAgent.ViewModel {
   internal class VocoViewModel : BelvaTra.UI.ViewModelBase  {

        /// <summary>
        /// Created eagerly; the private constructor keeps this the only instance.
        /// </summary>
        private static VocoViewModel _vm = new VocoViewModel();
        internal static VocoViewModel Instance { get { return _vm; } }


        /// <summary>
        /// LOAD is set when a request is sent, ERROR when the reply failed or had no room list,
        /// NONE when the list was empty, and SUCCEED when it had rooms.
        /// </summary>
        public enum DataMode
        {
            DATA_LOAD = 1,
            DATA_NONE,
            DATA_ERROR,
            DATA_SUCCEED
        }

        private DataMode _eDataMode = DataMode.DATA_LOAD;
        public DataMode eDataMode
        {
            get
            {
                return _eDataMode;
            }
            set
            {
                Set(ref _eDataMode, value);
            }
        }

        private VocoBusImpl m_bus = new VocoBusImpl();
        /// <summary>
        /// Holds the full room list from the last non-empty reply; vLives shows a prefix of it that
        /// grows by ten per IncreaseLivesItem call.
        /// </summary>
        private List<VOCO.RoomDetailInfo> vLivesTemp = new List<VOCO.RoomDetailInfo>();

        private ObservableCollection<VOCO.RoomDetailInfo> _vLives = new ObservableCollection<VOCO.RoomDetailInfo>();
        public ObservableCollection<VOCO.RoomDetailInfo> vLives
        {
            get
            {
                return _vLives;
            }
            set
            {
                Set(ref _vLives, value);
            }
        }

        private string _sVocoEntryName = "主播回放";
        public string sVocoEntryName
        {
            get
            {
                return _sVocoEntryName;
            }
            set
            {
                Set(ref _sVocoEntryName, value);
            }
        }

        public Action ActionCheckIncrease { get; set; }
        public Action ActionScrollToHome { get; set; }

        public bool m_bUIVisible { get; set; } = false;

        private VocoViewModel()
        {
        }

        /// <summary>
        /// Ticks of the last sent request; the starting value of 0 lets the first call through.
        /// </summary>
        long lLastReqTime = 0;
        public void ReqLivingItem()
        {
            try
            {
                // Five seconds is 50,000,000 ticks, so a call 3 seconds after the previous one
                // returns at once, leaving eDataMode and the shown list as they were.
                if (DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(5).Ticks)
                {
                    return;
                }
                // The time is stored before the request is built, so a call that then throws still
                // blocks further calls for five seconds.
                lLastReqTime = DateTime.Now.Ticks;
                eDataMode = DataMode.DATA_LOAD;
                VOCO.GetPresenterRoomListReq req = new VOCO.GetPresenterRoomListReq();
                req.tId = FXService.Instance.UserId(false);
                TafReq task = new TafReq();
                task.reqPack = WupHelper.MakeupPacket<VOCO.GetPresenterRoomListReq>(req, "voco_ui", "getPresenterRoomList");
                task.OnCallRsp += OnCallLivesRsp;
                NetService.Instance.Req(task);
                ActionScrollToHome?.Invoke();
            }
            catch { }
        }

        private void OnCallLivesRsp(TafRsp obj)
        {
            try
            {
                // A transport failure or a missing packet gives ERROR and leaves the shown list
                // untouched.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    eDataMode = DataMode.DATA_ERROR;
                    return;
                }
                var rsp = WupHelper.PacketToResp<VOCO.GetPresenterRoomListRsp>(obj.rspPack);
                if (rsp == null || rsp.vRoomInfo == null)
                {
                    eDataMode = DataMode.DATA_ERROR;
                    return;
                }
                // An empty list sets NONE but does not clear vLives, so rooms from an earlier
                // reply stay visible.
                if (rsp.vRoomInfo.Count > 0)
                {
                    // Both collections are changed on the UI thread because vLives is bound.
                    // eDataMode is set right away on this thread, so it can read SUCCEED before
                    // the lambda has run.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        vLives.Clear();
                        vLivesTemp.Clear();
                        foreach (var i in rsp.vRoomInfo)
                        {
                            vLivesTemp.Add(i);
                        }
                        // With 23 rooms this shows rooms 0 to 9; with fewer than 10 it shows them
                        // all.
                        for (int i = 0; i < 10 && i < vLivesTemp.Count; ++i)
                        {
                            vLives.Add(vLivesTemp[i]);
                        }
                        // Runs after the first page is in place, on the UI thread.
                        ActionCheckIncrease?.Invoke();
                    }
                    );
                    eDataMode = DataMode.DATA_SUCCEED;
                }
                else
                {
                    eDataMode = DataMode.DATA_NONE;
                }
            }
            catch
            {
            }

        }

        public void IncreaseLivesItem()
        {
            try
            {
                int iLen = vLives.Count();
                // Continuing the 23-room case, successive calls move the count from 10 to 20, then
                // to 23; later calls add nothing.
                for (int i = iLen; i < iLen + 10 && i < vLivesTemp.Count; ++i)
                {
                    vLives.Add(vLivesTemp[i]);
                }
            }
            catch
            { }
        }

        private DelegateCommand _goRoomCommand = null;
        public DelegateCommand GoRoomCommand
        {
            get
            {
                // Created on first read and cached.
                return _goRoomCommand ?? (_goRoomCommand = new DelegateCommand((o) =>
                {
                    try
                    {
                        // Any parameter that is not a RoomDetailInfo is ignored.
                        var room = o as VOCO.RoomDetailInfo;
                        if (room != null)
                        {
                            var jce = new VelreNex.Voco.EnterVocoByRoomId();
                            jce.lRoomId = room.tBaseInfo.lRoomId;
                            m_bus?.PostMsg(jce);
                        }
                    }
                    catch { }
                }));
            }
        }

    }
}
