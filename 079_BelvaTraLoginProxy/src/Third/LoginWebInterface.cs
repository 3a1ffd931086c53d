/*
 * Takes authorization codes from script in the hosted login page and passes each to the owning
 * ThirdLoginWnd through JsCallTo, tagged with a ThirdType. The four provider-specific methods fix
 * the type and discard any exception, while getCode resolves the type from a string via TransType.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
namespace BelvaTra.LoginProxy.Third
{
    /// <summary>
    /// 登录页面的JS交互类。注意使用方式：
    /// webBrowser.ObjectForScripting = LoginWebInterface();
    /// Web获取登录方式的结果后，回调相应的函数
    /// Object实例的所有public方法都会在 window.external上可用
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class LoginWebInterface
    {
        /// <summary>
        /// Window that created this bridge; when it is null, every method below does nothing.
        /// </summary>
        private ThirdLoginWnd m_thirdWnd;
        internal LoginWebInterface(ThirdLoginWnd pWnd)
        {
            m_thirdWnd = pWnd;
        }
        public void getCodeByQQ(string code)
        {
            // Exceptions are swallowed here so a failure does not surface back into the page's
            // script.
            try
            {
                if(m_thirdWnd != null)
                {
                    m_thirdWnd.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginQQ, code, "");
                }
            }
            catch(Exception)
            {
            }
        }
        public void getCodeByWeiXin(string code)
        {
            try
            {
                if (m_thirdWnd != null)
                {
                    m_thirdWnd.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginWX, code, "");
                }
            }
            catch (Exception)
            {
            }
        }
        public void getCodeByWeiBo(string code)
        {
            try
            {
                if (m_thirdWnd != null)
                {
                    m_thirdWnd.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginWB, code, "");
                }
            }
            catch (Exception)
            {
            }
        }
        public void getCodeByYY(string code)
        {
            try
            {
                if (m_thirdWnd != null)
                {
                    m_thirdWnd.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginYY, code, "");
                }
            }
            catch (Exception)
            {
            }
        }
        public void getCode(string code, string thirdType)
        {
            // Without a window the type falls back to default, but it is then never used because
            // the call below is skipped.
            LoginProxyService.ThirdType eTyp = m_thirdWnd != null ? (LoginProxyService.ThirdType)m_thirdWnd.TransType(thirdType) : default(LoginProxyService.ThirdType);
            if (m_thirdWnd != null)
            {
                // Unlike the fixed-provider methods, there is no try/catch here, so an exception
                // from TransType or JsCallTo reaches the calling script.
                m_thirdWnd.JsCallTo(eTyp, code, "");
            }
        }
    }
}
