extern alias recharge;
using System;
using BelvaTra.UI;
using SynoTec.ReCharge.Module;
using VelreNex.WelriVo;
using BuyMemeUrl = recharge::Zenterix.ReCharge.Module.MemeAuth.BuyMemeUrl;

namespace SynoTec.ReCharge.ViewModel
{
    /// <summary>
    /// The pay pages the main client asks this process to show (recharge, paid video, common H5):
    /// each opens in the H5 window of the recharge module, with the login's token when logged in.
    /// </summary>
    public class RechargeViewModel
    {
        private static readonly Lazy<RechargeViewModel> lazyInstance = new Lazy<RechargeViewModel>(() => new RechargeViewModel());
        public static RechargeViewModel Instance => lazyInstance.Value;

        public bool bDevEnv { get; private set; }

        private EmuAppWnd _rechargeWnd;
        private EmuAppWnd _payVideoWnd;
        private EmuAppWnd _buyEmoticonWnd;

        public void DevEnvHandle(bool devEnv)
        {
            bDevEnv = devEnv;
        }

        public void ShowRecharge(ShowRecharge msg)
        {
            if (msg == null || string.IsNullOrEmpty(msg.sPayUrl))
                return;
            Helper.InvokeOnUIAsync(() => { _rechargeWnd = OpenPage(_rechargeWnd, msg.sPayUrl); });
        }

        public void CloseRecharge(CloseRecharge msg)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                _rechargeWnd?.DoClose();
                _rechargeWnd = null;
            });
        }

        public void ShowPayVideo(ShowPayVideoWnd msg)
        {
            if (msg == null)
                return;
            Helper.InvokeOnUIAsync(() =>
            {
                if (msg.bClose)
                {
                    _payVideoWnd?.DoClose();
                    _payVideoWnd = null;
                    return;
                }
                if (!string.IsNullOrEmpty(msg.sPayUrl))
                    _payVideoWnd = OpenPage(_payVideoWnd, msg.sPayUrl);
            });
        }

        /// <summary>
        /// The emoticon package to buy: the recharge plug-in's meme-pay page (BuyMemeWnd's link).
        /// </summary>
        public void ShowBuyEmoticon(ShowBuyEmoticon msg)
        {
            if (msg == null)
                return;
            LogHelper.LogInfo($"ShowBuyEmoticon pid:{msg.lPid} package:{msg.lPackageId}");
            string sUrl = BuyMemeUrl.Get(bDevEnv, msg.lPid.ToString(), msg.lPackageId.ToString());
            Helper.InvokeOnUIAsync(() => { _buyEmoticonWnd = OpenPage(_buyEmoticonWnd, sUrl); });
        }

        public void OpenCommonH5(CommonOpenH5Url msg)
        {
            if (msg == null || string.IsNullOrEmpty(msg.sUrl))
                return;
            Helper.InvokeOnUIAsync(() => { OpenPage(null, msg.sUrl); });
        }

        private EmuAppWnd OpenPage(EmuAppWnd wnd, string url)
        {
            wnd?.DoClose();
            wnd = new EmuAppWnd(url, 0, 0);
            wnd.Show();
            wnd.RefreshPage();
            wnd.ForegroundShow();
            return wnd;
        }
    }
}
