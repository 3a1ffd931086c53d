using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using ZENTERIX;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    /// <summary>
    /// The older emoji picker's state: the room it sends to, the emojis the viewer may not use
    /// yet and the unlock hints shown for them (NewEmojiUnavailableWindow).
    /// </summary>
    public class EmojiVM : ViewModelBase
    {
        private static readonly Lazy<EmojiVM> lazy = new Lazy<EmojiVM>(() => new EmojiVM());
        public static EmojiVM Instance => lazy.Value;

        public long lPid => ChatViewVM.Instance.lRoomPId;
        public int iRoomGameID => ChatViewVM.Instance.iRoomGameId;

        /// <summary>
        /// The unavailable emojis of the room's packages (ExpressionEmoticonPackage.vUnavailEmoticon).
        /// </summary>
        public List<UnavailEmoticon> vUnavailEmoticon { get; set; } = new List<UnavailEmoticon>();

        public ObservableCollection<UnlockEmojiInfo> vUnlockEmojiInfoList { get; } = new ObservableCollection<UnlockEmojiInfo>();

        private bool _UnlockLeftEnable;
        public bool UnlockLeftEnable
        {
            get { return _UnlockLeftEnable; }
            set { Set(ref _UnlockLeftEnable, value); }
        }

        private bool _UnlockRightEnable;
        public bool UnlockRightEnable
        {
            get { return _UnlockRightEnable; }
            set { Set(ref _UnlockRightEnable, value); }
        }

        private NewEmojiUnavailableWindow _unavailableWindow;

        /// <summary>
        /// False when the emoji is one of the unavailable ones; with bShowTip its unlock hint is
        /// shown.
        /// </summary>
        public bool CheckIfEmojiAvailable(EmojiItem item, bool bShowTip)
        {
            UnavailEmoticon lockInfo = vUnavailEmoticon?.FirstOrDefault(u => u?.vUnAvailableId?.Contains(item.sEmojiId) == true);
            if (lockInfo == null)
            {
                return true;
            }

            if (bShowTip)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vUnlockEmojiInfoList.Clear();
                        vUnlockEmojiInfoList.Add(new UnlockEmojiInfo
                        {
                            sUnlockDesc = lockInfo.sToast,
                            iGoType = lockInfo.iActionType,
                            sJumpUrl = lockInfo.sJumpUrl,
                            mParam = lockInfo.mpContext ?? new Dictionary<string, string>()
                        });
                        if (_unavailableWindow == null)
                        {
                            _unavailableWindow = new NewEmojiUnavailableWindow();
                        }
                        _unavailableWindow.ShowWindow();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            return false;
        }

        /// <summary>
        /// A big (animated) emoji goes to the room by its id (wupui.sendExpressionEmoticon).
        /// </summary>
        public void SendDynamicEmoji(object obj)
        {
            try
            {
                EmojiItem item = obj as EmojiItem;
                if (item == null)
                {
                    return;
                }
                NetService.Instance.Req(MakeSendExpressionEmoticonReq(FXService.Instance.UserId(true), lPid, item.sEmojiId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static TafReq MakeSendExpressionEmoticonReq(UserId userId, long lPid, string sEmoticonId)
        {
            SendExpressionEmoticonReq req = new SendExpressionEmoticonReq();
            req.tId = userId;
            req.lPid = lPid;
            req.sEmoticonId = sEmoticonId;
            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "sendExpressionEmoticon");
            tafReq.eReqMode = ReqMode.Normal;
            return tafReq;
        }
    }
}
