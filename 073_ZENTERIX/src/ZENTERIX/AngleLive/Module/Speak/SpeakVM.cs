extern alias chatview;

using System;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup;
using Zenterix.AngleLive.ViewModel;

namespace Zenterix.AngleLive.Module.Speak
{
    /// <summary>Sends the box's line to the chat of the main view's room.</summary>
    public class SpeakVM : ViewModelBase
    {
        static readonly Lazy<SpeakVM> _instance = new Lazy<SpeakVM>(() => new SpeakVM());
        public static SpeakVM Instance => _instance.Value;

        /// <summary>Raised when the server refuses a line until the account binds a mobile.</summary>
        public Action ActShowBindMobileTips { get; set; }

        public void SpeakMessage(string sText)
        {
            long lPid = AngleLiveVM.Instance.lRegPid;
            if (string.IsNullOrWhiteSpace(sText) || lPid <= 0)
            {
                return;
            }
            NetService.Instance.Req(chatview::Zenterix.ChatView.ViewModel.ChatViewVM.MakeSendMessageReq(FXService.Instance.UserId(true), lPid, sText, OnSendMessageRsp));
        }

        private void OnSendMessageRsp(TafRsp rsp)
        {
            if (rsp == null || rsp.rspPack == null)
            {
                return;
            }
            var ret = WupHelper.PacketToResp<chatview::ZENTERIX.SendMessageRsp>(rsp.rspPack);
            // 905: the line needs a bound mobile (the room's speak box reads it so too).
            if (ret != null && ret.iStatus == 905)
            {
                ActShowBindMobileTips?.Invoke();
            }
        }
    }
}
