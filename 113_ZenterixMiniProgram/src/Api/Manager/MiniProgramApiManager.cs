using System;
using System.Collections.Generic;
using Zenterix.MiniProgram.Api.Authorize;
using Zenterix.MiniProgram.Api.ClientApi;
using Zenterix.MiniProgram.Api.Model;

namespace Zenterix.MiniProgram.Api.Manager
{
    /// <summary>
    /// Hands each call to the API registered under its funcType, and keeps the invokers (one per
    /// hosted page) that are running.
    /// </summary>
    internal class MiniProgramApiManager : IApiManager
    {
        private readonly Dictionary<string, IMiniProgramApi> _apis = new Dictionary<string, IMiniProgramApi>();
        private readonly List<IApiInvoker> _apiInvokers = new List<IApiInvoker>();
        private readonly UserAuthStatusCache _authStatusCache = new UserAuthStatusCache();
        private event EventHandler<IApiInvoker> RemoveApiInvokerEvent;

        public void Initialize()
        {
            AddApi("client", new PopupViewApi());
            _authStatusCache.Initialize();
        }

        /// <summary>
        /// An API whose Initialize fails is not registered.
        /// </summary>
        public void AddApi(string funcType, IMiniProgramApi api)
        {
            if (api.Initialize(this))
            {
                _apis[funcType] = api;
            }
        }

        /// <summary>
        /// A page initialised twice is kept once.
        /// </summary>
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
        /// Listeners hear only of an invoker that was registered, so a page cleaned up twice frees its
        /// popups once.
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
        /// False when no API is registered under the call's funcType.
        /// </summary>
        public bool InvokeApi(ApiProperty apiProperty)
        {
            if (apiProperty.FuncType == null || !_apis.TryGetValue(apiProperty.FuncType, out var api))
            {
                return false;
            }

            api.StartExecute(apiProperty);
            return true;
        }

        public IUserAuthorization GetUserAuthorization()
        {
            return _authStatusCache;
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
