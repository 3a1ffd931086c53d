using System;
using Zenterix.MiniProgram.Api.Authorize;
using Zenterix.MiniProgram.Api.Model;
using ZENTERIX;

namespace Zenterix.MiniProgram.Api.Manager
{
    /// <summary>
    /// 目前仅仅是调用APIInvoker进行API调用，后期需要添加环境管理的能力
    /// </summary>
    internal interface IApiManager
    {
        /// <summary>
        /// API调用器自行添加
        /// </summary>
        /// <param name="apiInvoker"></param>
        void AddApiInvoker(IApiInvoker apiInvoker);

        /// <summary>
        /// API调用器自行删除
        /// </summary>
        /// <param name="apiInvoker"></param>
        void RemoveApiInvoker(IApiInvoker apiInvoker);

        /// <summary>
        /// 调用Api
        /// </summary>
        /// <param name="apiProperty"></param>
        /// <returns></returns>
        bool InvokeApi(ApiProperty apiProperty);

        IUserAuthorization GetUserAuthorization();

        /// <summary>
        /// Subscribe and unsubscribe to notifications about invoker removal, for example to release
        /// per-invoker state.
        /// </summary>
        void AddRemoveApiInvokerEvent(EventHandler<IApiInvoker> ev);
        void SubRemoveApiInvokerEvent(EventHandler<IApiInvoker> ev);
    }
}
