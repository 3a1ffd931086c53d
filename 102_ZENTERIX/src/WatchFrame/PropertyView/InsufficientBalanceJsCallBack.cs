/*
 * Forwards calls made through COM (the class is ComVisible) to delegate fields that the host
 * assigns. ChangeSize, SendGiftNow and CloseWindow each invoke their matching field only when it
 * is set, so a call that arrives before the host has wired the field is silently ignored.
 * Exceptions thrown by the handlers are swallowed, so a failing handler never reaches the caller.
 */
using System;
using System.Runtime.InteropServices;
using Zenterix.WatchFrame.PropertyView.ViewModel;

namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// 绘制模块调用
    /// </summary>
    [ComVisible(true)]
    public class InsufficientBalanceJsCallBack
    {
        /// <summary>
        /// The host assigns these fields; assigning with = replaces any earlier handler, while +=
        /// keeps several handlers.
        /// </summary>
        public Action<int, int> EventChangeSize;
        public Action<int, int> EventSendGiftNow;
        public Action EventCloseWindow;
        /// <summary>
        /// 绘制模块通知修改窗口大小
        /// </summary>
        public void ChangeSize(int nWidth, int nHeight) 
        {
            try
            {
                if (EventChangeSize != null)
                {
                    EventChangeSize(nWidth, nHeight);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 绘制模块通知立即送礼
        /// </summary>
        public void SendGiftNow(int nGiftType, int nGiftCount) 
        {
            try
            {

                if (EventSendGiftNow != null)
                {
                    EventSendGiftNow(nGiftType, nGiftCount);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 绘制模块通知关闭窗口
        /// </summary>
        public void CloseWindow() 
        {
            try
            {
                if (EventCloseWindow != null)
                {
                    EventCloseWindow();
                }
            }
            catch (Exception)
            {
            }
        }
    
    }
}
