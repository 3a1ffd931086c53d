/*
 * Forwards calls from a COM-based host into handlers: each public method of the callback class
 * passes its arguments to an assignable delegate, does nothing when that delegate is null, and
 * logs the message of any exception the delegate throws instead of rethrowing it.
 */
using System;
using BelvaTra.Log;

namespace Zenterix.PropModule
{
    /// <summary>
    /// Exposes the class to COM so the host can call its public methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)] // 注意加入此行
    public class InsufficientBalanceJsCallBack
    {
        /// <summary>
        /// The owner must assign these before calls arrive, or each call is silently ignored.
        /// </summary>
        public Action<int, int> EventChangeSize = null;
        public Action<int, int> EventSendGiftNow = null;
        public Action EventCloseWindow=null;
        public void ChangeSize(int nWidth, int nHeight)
        {
            try
            {
                EventChangeSize?.Invoke(nWidth, nHeight);
            }
            catch (Exception e)
            {
                // Only the message is logged; the caller gets no error back.
                LogHelper.LogError(e.Message);
            }
        }

        public void SendGiftNow( int nGiftType,int nGiftCount)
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

    internal class LogHelper
    {
        #region 日志
        internal static void LogInfo(string slog)
        {
            // Every entry is written under the fixed category "PropModule".
            LogUtils.Log("PropModule", slog);
        }
        internal static void LogError(string slog)
        {
            LogUtils.Error("PropModule", slog);
        }
        #endregion
    }
}
