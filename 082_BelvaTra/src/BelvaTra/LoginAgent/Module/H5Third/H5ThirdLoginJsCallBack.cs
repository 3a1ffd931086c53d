/*
 * Receives third-party login codes from script and forwards each one, tagged with its provider
 * type, to the owning H5ThirdLoginWnd through JsCallTo. ComVisible exposes the public methods to a
 * COM script host.
 */
using System;
using System.Runtime.InteropServices;

namespace BelvaTra.LoginAgent.Module.H5Third
{
    [ComVisible(true)]
    public class H5ThirdLoginJsCallBack
    {
        /// <summary>
        /// Set once by the constructor. The null-conditional calls below make a null window a
        /// silent no-op.
        /// </summary>
        private H5ThirdLoginWnd m_thirdWnd;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pWnd"></param>
        internal H5ThirdLoginJsCallBack(H5ThirdLoginWnd pWnd)
        {
            this.m_thirdWnd = pWnd;
        }

        /// <summary>
        /// Each getCodeBy method differs only in the provider type it passes. The third JsCallTo
        /// argument is always empty, and any exception is swallowed.
        /// </summary>
        public void getCodeByQQ(string code)
        {
            try
            {
                this.m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginQQ, code, "");
            }
            catch (Exception) { }
        }

        public void getCodeByWeiXin(string code)
        {
            try
            {
                this.m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginWX, code, "");
            }
            catch (Exception) { }
        }
        public void getCodeByWeiBo(string code)
        {
            try
            {
                this.m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThirdLoginWB, code, "");
            }
            catch (Exception) { }
        }

        public void getCodeByYY(string code)
        {
            try
            {
                this.m_thirdWnd?.JsCallTo(LoginProxyService.ThirdType.zenterixThridLoginYY, code, "");
            }
            catch (Exception) { }
        }
    }
}
