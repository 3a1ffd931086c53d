using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wup;
using ZENROLIX.JiaoyouOrder.CustomerService.Storage;
using ZENROLIX.Model;
using ZENTERIX;
using MsgSession = ZENROLIX.Model.MsgSession;

namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// IMVM's local state: the order and customer-service caches kept beside the message database,
    /// the receive setting, and the small handlers its pieces hook up.
    /// </summary>
    public partial class IMVM
    {
        bool _bShowStangerView;
        public bool bShowStangerView { get => _bShowStangerView; set => this.Set("bShowStangerView", ref _bShowStangerView, value); }

        bool _bImWndVisible;
        /// <summary>
        /// Whether the IM window is shown; IMWindow reports each change.
        /// </summary>
        public bool bImWndVisible { get => _bImWndVisible; set => this.Set("bImWndVisible", ref _bImWndVisible, value); }

        public DelegateCommand SessionCmd
        {
            get
            {
                return _sessionCmd ?? (_sessionCmd = new DelegateCommand(async (obj) =>
                {
                    await DoOpenSession(obj as MsgSession, true, obj);
                }));
            }
        }

        public void ImWndStateNotice(bool bVisible)
        {
            bImWndVisible = bVisible;
            LogHelper.LogInfo($"IM window visible:{bVisible}");
        }

        bool IsIgnoreUserIdComp()
        {
            return _isIgnoreUserIdComp;
        }

        void ReportDBQuality(int iType, string sDesc, string sModule)
        {
            try
            {
                IMService.Instance.Util?.ReportException(sModule, iType, sDesc, IMService.Instance.lUid.ToString(), false);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ReportDBQuality: " + ex.Message);
            }
        }

        private void TipsTimer_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                _tipsTimer.Stop();
                bShowSubscribeTips = false;
                _bShowBlankTips = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the receive mode as the user's setting and shows its caption.
        /// </summary>
        public void SetReceiveConfig()
        {
            try
            {
                if (eReceiveMode == ZENROLIX.Convert.ReceiveMode.RM_All)
                    sReceSetting = "所有人";
                else if (eReceiveMode == ZENROLIX.Convert.ReceiveMode.RM_Subscribed)
                    sReceSetting = "我关注的人";
                else if (eReceiveMode == ZENROLIX.Convert.ReceiveMode.RM_SubscribeEachOther)
                    sReceSetting = "互相关注的人";

                var req = new SettingSetupReq();
                req.tId = IMService.Instance.userId;
                req.vItems = new List<UserSettingItem>();
                req.vItems.Add(new UserSettingItem() { sKey = "msgcenter_recvmsg_set", sValue = ((int)eReceiveMode).ToString() });
                IMService.Instance.Net?.TafReq(WupHelper.MakeupPacket(req, "liveui", "setUserSetting").Encode(), req, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    LogHelper.LogInfo(string.Format("setUserSetting Response: iSuccess={0}, ret={1}", iSuccess, retCode));
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("SetReceiveConfig: " + ex.Message);
            }
        }

        #region 陪玩自营订单本地缓存
        void LoadOfficialPeiWanData()
        {
            try
            {
                lock (objPeiWanCacheLock)
                {
                    OfficialPeiWanCache = new OfficialPeiWanLocalCache();
                    if (File.Exists(sPeiWanLocalCachePath))
                    {
                        OfficialPeiWanCache = WupHelper.ByteToResp<OfficialPeiWanLocalCache>(File.ReadAllBytes(sPeiWanLocalCachePath)) ?? new OfficialPeiWanLocalCache();
                    }
                }
                lock (objOfficialOrderLock)
                {
                    dictOfficialOrderLocalState.Clear();
                    foreach (var state in OfficialPeiWanCache.vCompletedOfficialOrders)
                    {
                        dictOfficialOrderLocalState[state.sOrderId] = state;
                    }
                }
                lock (objOfficialRcmdMasterLock)
                {
                    dictSelectedOfficialRcmdMasters.Clear();
                    foreach (var master in OfficialPeiWanCache.vSelectedOfficialRcmdMasters)
                    {
                        dictSelectedOfficialRcmdMasters[master.lMsgId] = master;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("LoadOfficialPeiWanData: " + ex.Message);
            }
        }

        void SaveOfficialPeiWanData()
        {
            try
            {
                if (string.IsNullOrEmpty(sPeiWanLocalCachePath))
                    return;
                lock (objPeiWanCacheLock)
                {
                    lock (objOfficialOrderLock)
                    {
                        OfficialPeiWanCache.vCompletedOfficialOrders = dictOfficialOrderLocalState.Values.ToList();
                    }
                    lock (objOfficialRcmdMasterLock)
                    {
                        OfficialPeiWanCache.vSelectedOfficialRcmdMasters = dictSelectedOfficialRcmdMasters.Values.ToList();
                    }
                    File.WriteAllBytes(sPeiWanLocalCachePath, WupHelper.RespToBytes(OfficialPeiWanCache));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("SaveOfficialPeiWanData: " + ex.Message);
            }
        }

        /// <summary>
        /// The cached local state of an invitation order; 1, still waiting, when none is cached.
        /// </summary>
        public int GetOfficialOrderLocakState(string sOrderId)
        {
            lock (objOfficialOrderLock)
            {
                if (!string.IsNullOrEmpty(sOrderId) && dictOfficialOrderLocalState.TryGetValue(sOrderId, out var state))
                {
                    return state.iState;
                }
            }
            return 1;
        }

        void AddOfficialOrderLocalState(OfficialInvitationCardInfo card)
        {
            AddOfficialOrderLocalStateBatch(new List<OfficialInvitationCardInfo>() { card });
        }

        void AddOfficialOrderLocalStateBatch(List<OfficialInvitationCardInfo> vCard)
        {
            lock (objOfficialOrderLock)
            {
                foreach (var card in vCard)
                {
                    if (card == null || string.IsNullOrEmpty(card.sOrderId))
                        continue;
                    dictOfficialOrderLocalState[card.sOrderId] = new OfficialOrderLocalState()
                    {
                        sOrderId = card.sOrderId,
                        lTime = DateTimeOffset.Now.ToUnixTimeMilliseconds(),
                        iState = card.iOrderState,
                    };
                }
            }
            SaveOfficialPeiWanData();
        }

        public bool IsOfficialRcmdMasterMsgHasSelected(long lMsgId)
        {
            lock (objOfficialRcmdMasterLock)
            {
                return dictSelectedOfficialRcmdMasters.ContainsKey(lMsgId);
            }
        }
        void AddSelectedOfficialRcmdMaster(OfficialRcmdMasterCardInfo rcmdMaster)
        {
            lock (objOfficialRcmdMasterLock)
            {
                dictSelectedOfficialRcmdMasters[rcmdMaster.lMsgId] = new SelectedOfficialRcmdMaster() { lMsgId = rcmdMaster.lMsgId, lMasterUid = rcmdMaster.lMasterUid };
            }
            SaveOfficialPeiWanData();
        }
        #endregion

        void _DeleteSessionItem(long sessionId)
        {
            try
            {
                if (msgChatDb == null)
                    return;
                msgChatDb.chatItems.RemoveRange(msgChatDb.chatItems.Where(c => c.sessionId == sessionId));
                msgChatDb.session.RemoveRange(msgChatDb.session.Where(s => s.sessionId == sessionId));
                msgChatDb.SaveChanges();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 客服群本地缓存
        void LoadKeFuGroupData()
        {
            try
            {
                lock (objKeFuGroupLock)
                {
                    cacheKeFuGroup = new KeFuGroupLocalCache();
                    if (File.Exists(sKeFuGroupLocalCachePath))
                    {
                        cacheKeFuGroup = WupHelper.ByteToResp<KeFuGroupLocalCache>(File.ReadAllBytes(sKeFuGroupLocalCachePath)) ?? new KeFuGroupLocalCache();
                    }
                    dictKeFuGroupSessionCache.Clear();
                    foreach (var info in cacheKeFuGroup.vSessions)
                    {
                        dictKeFuGroupSessionCache[info.lSessionId] = info;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("LoadKeFuGroupData: " + ex.Message);
            }
        }

        string GetLocalKeFuSessionUrlById(long lSessionId)
        {
            lock (objKeFuGroupLock)
            {
                return dictKeFuGroupSessionCache.TryGetValue(lSessionId, out var info) ? info.sSessionUrl : "";
            }
        }
        #endregion
    }
}
