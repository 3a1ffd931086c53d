using System;
using System.Collections.Generic;
using SynoTec.MiniProgram.Api.Authorize;
using SynoTec.MiniProgram.Api.ClientApi;
using SynoTec.MiniProgram.Api.Model;

namespace SynoTec.MiniProgram.Api.Manager
{
    /// <summary>
    /// Keeps the invokers (one per hosted page) that run and hands each call to the API of its
    /// funcType and funcName. The client APIs of this process are the user card package ones.
    /// </summary>
    internal class MiniProgramApiManager : IApiManager
    {
        private const string CLIENT_FUNC_TYPE = "client";

        private readonly Dictionary<string, Action<ApiProperty>> _clientApis;
        private readonly List<IApiInvoker> _apiInvokers = new List<IApiInvoker>();
        private event EventHandler<IApiInvoker> RemoveApiInvokerEvent;

        public MiniProgramApiManager()
        {
            var userCardPackage = new UserCardPackage();
            _clientApis = new Dictionary<string, Action<ApiProperty>>
            {
                { nameof(UserCardPackage.getUserCardPackage), userCardPackage.getUserCardPackage },
                { nameof(UserCardPackage.onUserCardPackageUpdate), userCardPackage.onUserCardPackageUpdate },
                { nameof(UserCardPackage.offUserCardPackageUpdate), userCardPackage.offUserCardPackageUpdate },
            };
        }

        public void AddApiInvoker(IApiInvoker apiInvoker)
        {
            lock (_apiInvokers)
            {
                if (!_apiInvokers.Contains(apiInvoker))
                {
                    _apiInvokers.Add(apiInvoker);
                }
            }
        }

        /// <summary>
        /// Listeners hear only of an invoker that was registered.
        /// </summary>
        public void RemoveApiInvoker(IApiInvoker apiInvoker)
        {
            bool removed;
            lock (_apiInvokers)
            {
                removed = _apiInvokers.Remove(apiInvoker);
            }
            if (removed)
            {
                RemoveApiInvokerEvent?.Invoke(this, apiInvoker);
            }
        }

        /// <summary>
        /// False when no API takes the call.
        /// </summary>
        public bool InvokeApi(ApiProperty apiProperty)
        {
            if (apiProperty?.FuncName == null || !string.Equals(apiProperty.FuncType, CLIENT_FUNC_TYPE, StringComparison.OrdinalIgnoreCase)
                || !_clientApis.TryGetValue(apiProperty.FuncName, out var api))
            {
                return false;
            }
            api(apiProperty);
            return true;
        }

        /// <summary>
        /// No authorization API runs in this process.
        /// </summary>
        public IUserAuthorization GetUserAuthorization()
        {
            return null;
        }

        public void AddRemoveApiInvokerEvent(EventHandler<IApiInvoker> ev)
        {
            RemoveApiInvokerEvent += ev;
        }

        public void SubRemoveApiInvokerEvent(EventHandler<IApiInvoker> ev)
        {
            RemoveApiInvokerEvent -= ev;
        }
    }
}
