using System;
using System.Collections.Generic;
using BelvaTra.UI;
using Zenterix.PropModule.Model.BarrageAdd;
using Zenterix.PropModule.Model.BarrageEasterEgg;
using Zenterix.PropModule.Module.Banner.BarrageAdd;
using Zenterix.PropModule.Module.BarrageEasterEgg.UI;

namespace Zenterix.PropModule.ViewModel
{
    /// <summary>
    /// Barrage easter eggs (a chat word that drops an effect over the video and may pop up an
    /// action) and the "barrage add" banners that offer a line to send again.
    /// </summary>
    public class BarrageEasterEggVM : ViewModelBase
    {
        static Lazy<BarrageEasterEggVM> lazyInstance = new Lazy<BarrageEasterEggVM>(() => new BarrageEasterEggVM());
        public static BarrageEasterEggVM Instance => lazyInstance.Value;

        // Banners waiting beyond this are dropped.
        internal const int kMaxBarrageAddCount = 50;

        private readonly Queue<BarrageAddItem> _barrageAddItems = new Queue<BarrageAddItem>();

        public BarrageAddPlayLayout LayoutBarrageAdd { get; set; }
        public BarrageEasterEggEffectCtrl EasterEggEffectCtrl { get; set; }
        public BarrageEasterEggLayout EasterEggLayout { get; set; }

        public long Pid => PropBarVM.Instance.Pid;

        public bool bOpenFilterEasterEgg { get; set; }

        /// <summary>Id of the shared live-room popup this easter egg shows, if any.</summary>
        public string sCurPopupId { get; set; } = "";

        public EasterEggAction EasterEggAction { get; set; }
        public EasterEggAction EasterEggSkipAction { get; set; }

        private bool _bPopupShow;
        public bool bPopupShow
        {
            get { return _bPopupShow; }
            set { SetProperty(ref _bPopupShow, value); }
        }

        private bool _bPatTheFaceImgShow;
        public bool bPatTheFaceImgShow
        {
            get { return _bPatTheFaceImgShow; }
            set { SetProperty(ref _bPatTheFaceImgShow, value); }
        }

        /// <summary>Lines sent from a barrage-add banner; the chat view sends them.</summary>
        public event Action<string> ActSendBarrage;

        public void AddBarrageAddItem(BarrageAddItem item)
        {
            if (item == null)
            {
                return;
            }
            lock (_barrageAddItems)
            {
                if (_barrageAddItems.Count >= kMaxBarrageAddCount)
                {
                    return;
                }
                _barrageAddItems.Enqueue(item);
            }
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => LayoutBarrageAdd?.UpdateTopBannerLayout());
        }

        public object GetBarrageAddItem()
        {
            lock (_barrageAddItems)
            {
                return _barrageAddItems.Count > 0 ? _barrageAddItems.Dequeue() : null;
            }
        }

        public void SendBarrageAddOne(string sContent)
        {
            if (string.IsNullOrEmpty(sContent))
            {
                return;
            }
            ActSendBarrage?.Invoke(sContent);
        }

        /// <summary>
        /// Runs the easter egg's action: type 7 (a skin) waits for the face picture click,
        /// any other type opens its url.
        /// </summary>
        public void ActionSkipCmd(string sType, string sUrl, string sImg)
        {
            try
            {
                if (sType == "7")
                {
                    bPatTheFaceImgShow = !string.IsNullOrEmpty(sImg);
                    return;
                }
                if (!string.IsNullOrEmpty(sUrl))
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sUrl) { UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>Hides the popup; closed by the user it keeps no action to skip to.</summary>
        public void DoHidePopup(bool bClosedByUser)
        {
            bPopupShow = false;
            sCurPopupId = "";
            if (bClosedByUser)
            {
                EasterEggAction = null;
            }
        }
    }
}
