using System;
using System.Collections.ObjectModel;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using ZENTERIX;
using Zenterix.ChatView.Module.ToolBar.Emoji.Models;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.ViewModels
{
    /// <summary>
    /// The emoji panel's state (Models): the room it sends to and the unlock ways of a locked
    /// package.
    /// </summary>
    public class EmojiVM : ViewModelBase
    {
        private static readonly Lazy<EmojiVM> lazy = new Lazy<EmojiVM>(() => new EmojiVM());
        public static EmojiVM Instance => lazy.Value;

        public long lPid => ChatViewVM.Instance.lRoomPId;
        public int iGameID => ChatViewVM.Instance.iRoomGameId;

        /// <summary>
        /// The unlock ways of the package last asked by ReqUnlockEmoticon.
        /// </summary>
        public ObservableCollection<UnlockEmoticonInfo> vUnlockEmoticonInfo { get; } = new ObservableCollection<UnlockEmoticonInfo>();

        public void SendDynamicEmoji(Models.EmojiItem item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                NetService.Instance.Req(Emoji.EmojiVM.MakeSendExpressionEmoticonReq(FXService.Instance.UserId(true), lPid, item.sEmoticonId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Asks how a locked package is unlocked (wupui.getExpressionEmoticonUnlockPanel); the
        /// emoticon type is the scene.
        /// </summary>
        public void ReqUnlockEmoticon(long lPackageId, EmoticonType eType)
        {
            try
            {
                NetService.Instance.Req(MakeUnlockPanelReq(FXService.Instance.UserId(true), lPid, iGameID, lPackageId, eType, OnUnlockPanelRsp));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static TafReq MakeUnlockPanelReq(UserId userId, long lPid, int iGid, long lPackageId, EmoticonType eType, Action<TafRsp> onRsp)
        {
            GetExpressionEmoticonUnlockPanelReq req = new GetExpressionEmoticonUnlockPanelReq();
            req.tId = userId;
            req.lPid = lPid;
            req.iGid = iGid;
            req.lPackageId = lPackageId;
            req.iSceneType = (int)eType;
            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getExpressionEmoticonUnlockPanel");
            tafReq.OnCallRsp = onRsp;
            tafReq.eReqMode = ReqMode.Normal;
            return tafReq;
        }

        private void OnUnlockPanelRsp(TafRsp obj)
        {
            try
            {
                GetExpressionEmoticonUnlockPanelRsp rsp = WupHelper.PacketToResp<GetExpressionEmoticonUnlockPanelRsp>(obj.rspPack);
                if (rsp == null || rsp.iRetCode != 0)
                {
                    LogHelper.LogError("getExpressionEmoticonUnlockPanel ret:" + rsp?.iRetCode);
                    return;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    vUnlockEmoticonInfo.Clear();
                    foreach (EmoticonUnlockInfo info in rsp.tUnlockInfo ?? new System.Collections.Generic.List<EmoticonUnlockInfo>())
                    {
                        vUnlockEmoticonInfo.Add(new UnlockEmoticonInfo
                        {
                            iUnlockType = info.iUnlockType,
                            sUnlockTitle = info.sUnlockTitle,
                            sUnlockDesc = info.sUnlockDesc,
                            eGoType = (EUnavailEmoticonActionType)info.iGoType,
                            sJumpUrl = info.sJumpUrl,
                            sButtonText = info.sButtonText,
                            sButtonType = info.sButtonType
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
