/*
 * Runs a named script function with an argument array and returns its result.
 */
namespace Zenterix.MiniProgram.Api.Manager
{
    /// <summary>
    /// JS调用器，可以调用的字符串，调用的参数，调用的结果三个参数
    /// </summary>
    internal interface IJsInvoker
    {
        object InvokeScript(string functionName, object[] args);
    }
}
