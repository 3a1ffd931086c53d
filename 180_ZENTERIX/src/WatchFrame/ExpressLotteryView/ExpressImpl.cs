/*
 * Static entry points for the express lottery view: ExpressInstance lazily creates one
 * ExpressLotteryCtrl, caches it and returns that same control afterwards, while DoStart and DoPush
 * pass their arguments unchanged to the shared ExpressLotteryViewModel instance.
 */
using System;
using System.Collections.Generic;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
    public class ExpressImpl
    {
        private static ExpressLotteryCtrl _ExpressCtrl;
        public static ExpressLotteryCtrl ExpressInstance()
        {
            if (_ExpressCtrl == null)
                _ExpressCtrl = new ExpressLotteryCtrl();
            return _ExpressCtrl;
        }
        public static void DoStart(long lPid, long lTid, long lSid, Boolean bLiving)
        {
            ExpressLotteryViewModel.Instance().DoStart(lPid, lTid, lSid, bLiving);
        }

        public static void DoPush(long lUri, List<byte> vData)
        {
            ExpressLotteryViewModel.Instance().DoPush(lUri, vData);
        }
    }
}
