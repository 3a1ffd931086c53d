/*
 * Gives page script a COM-visible object to call. AuthenFinished raises EventAuthBack and drops
 * any exception a subscriber throws.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// 认证页面JS回调对象
    /// </summary>
    [ComVisible(true)]
    public class AuthenJsCallBack
    {
        public Action EventAuthBack;

        public void AuthenFinished()
        {
            try
            {
                EventAuthBack?.Invoke();
            }
            catch (Exception)
            {
            }
        }
    }
}
