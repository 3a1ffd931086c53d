/*
 * Contract for the registry that adds and removes API invokers and runs an API call described by
 * an ApiProperty, returning a bool. Subscribers can also be told when an invoker is removed.
 */
using System;
using Newtonsoft.Json;
using SynoTec.MiniProgram.Api.Message;
using SynoTec.MiniProgram.Api.Authorize;
using SynoTec.MiniProgram.Api.Model;

namespace SynoTec.MiniProgram.Api.Manager
{
    internal interface IApiManager
    {
        void AddApiInvoker(IApiInvoker apiInvoker);
        void RemoveApiInvoker(IApiInvoker apiInvoker);

        bool InvokeApi(ApiProperty apiProperty);
        IUserAuthorization GetUserAuthorization();

        void AddRemoveApiInvokerEvent(EventHandler<IApiInvoker> ev);
        void SubRemoveApiInvokerEvent(EventHandler<IApiInvoker> ev);
    }
}
