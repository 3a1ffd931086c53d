using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra.MsgBox;
using BelvaTra.UI;
using Zenterix.AngleLive.Module.AnchorPanel.Model;
using Zenterix.AngleLive.Module.PropBar.Model;

namespace Zenterix.AngleLive.Module.PropBar.ViewModel
{
    /// <summary>
    /// The gift window's state: the prop, its count, and the anchors it can go to (those on
    /// screen, main view first).
    /// </summary>
    public class SendPropVm : ViewModelBase
    {
        static readonly Lazy<SendPropVm> _instance = new Lazy<SendPropVm>(() => new SendPropVm());
        public static SendPropVm Instance => _instance.Value;

        string iconUrl_ = "";
        public string IconUrl { get { return iconUrl_; } set { Set("IconUrl", ref iconUrl_, value); } }

        PropsRawInfoModel propertyNewItem_;
        public PropsRawInfoModel PropertyNewItem { get { return propertyNewItem_; } set { Set("PropertyNewItem", ref propertyNewItem_, value); } }

        string selectedNumber_ = "";
        public string SelectedNumber { get { return selectedNumber_; } set { Set("SelectedNumber", ref selectedNumber_, value); } }

        ObservableCollection<AnchorVM> vSendGiftAnchors_ = new ObservableCollection<AnchorVM>();
        public ObservableCollection<AnchorVM> vSendGiftAnchors { get { return vSendGiftAnchors_; } set { Set("vSendGiftAnchors", ref vSendGiftAnchors_, value); } }

        public void UpdateSendGiftList(IEnumerable<AnchorVM> anchors)
        {
            var list = new ObservableCollection<AnchorVM>();
            foreach (var anchor in anchors)
            {
                if (anchor.bSelected)
                {
                    list.Add(anchor);
                }
            }
            vSendGiftAnchors = list;
            if (list.Count > 0)
            {
                PropBarVM.Instance.Pid = list[0].lUid;
            }
        }

        /// <summary>A failed payment shows its answer's text.</summary>
        public void ShowPayRespBox(ElteVio.SendGiftRsp rsp)
        {
            if (rsp == null || rsp.iPayRespCode == 0)
            {
                return;
            }
            MsgBoxService.ShowAsync(new MsgBoxOption { MsgText = string.IsNullOrEmpty(rsp.sRspMsg) ? "赠送失败" : rsp.sRspMsg, CancelVisible = false });
        }
    }
}
