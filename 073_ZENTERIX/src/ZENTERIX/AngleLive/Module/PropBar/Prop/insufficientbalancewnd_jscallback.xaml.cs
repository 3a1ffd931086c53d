/*
 * Bridge object given to the web view as ObjectForScripting. Each of its three public methods
 * forwards its arguments to the matching delegate field when one is set, and logs any exception
 * instead of letting it escape to the caller.
 */
using System;
using System.Runtime.InteropServices;
using Zenterix.AngleLive;

namespace Zenterix.AngleLive.Module.PropBar.Prop
{
    /// <summary>
    /// ComVisible(true) lets the class be exposed to script through COM. The delegates are public
    /// fields that InsufficientBalanceWnd fills with +=.
    /// </summary>
    [ComVisible(true)]
    public class InsufficientBalanceJsCallBack
    {
        public Action<int, int> EventChangeSize;
        public Action<int, int> EventSendGiftNow;
        public Action EventCloseWindow;

        public void ChangeSize(int nWidth, int nHeight)
        {
            try
            {
                EventChangeSize?.Invoke(nWidth, nHeight);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void SendGiftNow(int nGiftType, int nGiftCount)
        {
            try
            {
                EventSendGiftNow?.Invoke(nGiftType, nGiftCount);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void CloseWindow()
        {
            try
            {
                EventCloseWindow?.Invoke();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
