/*
 * Adapts a callback API to an awaitable task: code awaits WrappedTask, and whichever of Callback
 * or ErrorCallback runs first completes it.
 */
using System;
using System.Threading.Tasks;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// 异步回调包装
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ApiCallbackWrapper<T>
    {
        readonly TaskCompletionSource<T> _tcs = new TaskCompletionSource<T>();
        /// <summary>
        /// 获取异步任务
        /// </summary>
        public Task<T> WrappedTask
        {
            get { return _tcs.Task; }
        }

        /// <summary>
        /// 回调
        /// </summary>
        public void Callback(T result)
        {
            // Try-variants ignore later calls once completed, so a second callback is dropped
            // instead of throwing.
            _tcs.TrySetResult(result);
        }

        /// <summary>
        /// 错误回调
        /// </summary>
        public void ErrorCallback(Exception ex)
        {
            _tcs.TrySetException(ex);
        }
    }
}
