using Zenterix.IPC.WebView.Js;
using System;

namespace SynoTec.MiniProgram.H5SupportJS
{
    /// <summary>
    /// Defines a Javascript Object (window which host the object).
    /// </summary>
    public interface IJavascriptObjectHost
    {
        /// <summary>
        /// Invokes the script, 使用带参数列表的类型数组调用JS函数
        /// </summary>
        /// <param name="functionName">Name of the functionName.</param>
        /// <param name="parameters"><c>null</c> if no arguments</param>
        /// <returns>Script execution result.</returns>
        object InvokeScript(string functionName, object[] parameters);

        /// <summary>
        /// 使用 <see cref="JsFunction"/>调用JS函数
        /// </summary>
        /// <param name="jsFunction">The function to call.</param>
        /// <param name="parameters"><c>null</c> if no arguments</param>
        /// <returns>Script execution result.</returns>
        object CallFunction(JsFunction jsFunction, object[] parameters);

        /// <summary>
        /// 使用 <see cref="JsFunction"/>调用JS函数
        /// </summary>
        /// <param name="jsFunction">The function to call.</param>
        /// <param name="parameters">JSON or null </param>
        /// <returns>Script execution result.</returns>
        object CallFunctionEx(JsFunction jsFunction, string parameters);
    }//Interface
}
