/*
 * Calls a named script function with arguments and returns its result.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Manager
{
  internal interface IJsInvoker
  {
    object InvokeScript(string functionName, params object[] args);
  }
}
