/*
 * Keeps a registry of API handlers keyed by type name and routes each parsed call to the one
 * matching its FuncType. It also tracks the live web-view invokers. The client message center
 * starts listening when the first invoker is added and stops when the last is removed. Every
 * message it raises is broadcast to all registered invokers. Initialize registers the client and
 * taf handlers, then initializes the auth-status cache and the message center; the cache also
 * serves as the authorization service handed to callers.
 */
using System;
using System.Collections.Generic;
using System.Security.Policy;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.ClientApi;
using Zenterix.WatchFrame.MiniProgram.Api.Message;
using Zenterix.WatchFrame.MiniProgram.Api.Message.Client;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.TafApi;


namespace Zenterix.WatchFrame.MiniProgram.Api.Manager
{
    /// <summary>
    /// 小程序Api管理器实现(采用现有的结构体系): 实现Api调用管理及分发
    /// </summary>
    class MiniProgramApiManager : IApiManager
    {
        /// <summary>
        /// Keys are the func type strings that InvokeApi looks up, and InitAllApis registers the
        /// two built-in keys.
        /// </summary>
        readonly IDictionary<string, IMiniProgramApi> _mApiInstances = new Dictionary<string, IMiniProgramApi>();
        readonly UserAuthStatusCache _mAuthStatusCache = new UserAuthStatusCache();
        readonly ClientMessageCenter _mClientMessageCenter = new ClientMessageCenter();

        /// <summary>
        /// Every method that touches the list locks the list itself, so add, remove and broadcast
        /// never interleave.
        /// </summary>
        private readonly List<IApiInvoker> _apiInvokers = new List<IApiInvoker>();

        public MiniProgramApiManager()
        {
            // Wired in the constructor so that any message the center raises is fanned out by
            // PushMessage.
            _mClientMessageCenter.ActPushMessage += PushMessage;
        }

        /// <summary>
        /// 增加Api调用者(例如：WebView)
        /// </summary>
        /// <param name="apiInvoker">Api调用者</param>
        public void AddApiInvoker(IApiInvoker apiInvoker)
        {
            lock (_apiInvokers)
            {
                _apiInvokers.Add(apiInvoker);

                // Listening starts when the count goes from zero to one. The same invoker added
                // twice counts twice and receives each message twice.
                if (_apiInvokers.Count == 1)
                {
                    _mClientMessageCenter.StartListenMessages();
                }
            }
        }

        /// <summary>
        /// 移除Api调用者
        /// </summary>
        /// <param name="apiInvoker">Api调用者</param>
        public void RemoveApiInvoker(IApiInvoker apiInvoker)
        {
            lock (_apiInvokers)
            {
                _apiInvokers.Remove(apiInvoker);

                // Stops listening once the list is empty. Removing an invoker that was never added
                // still reaches this check, so it can stop listening again on an already empty
                // list.
                if (_apiInvokers.Count == 0)
                {
                    _mClientMessageCenter.StopListenMessages();
                }
            }
        }

        private void PushMessage(TopicMessage message)
        {
            lock (_apiInvokers)
            {
                // Each invoker is called while the lock is held, so adding or removing invokers
                // from another thread waits until the broadcast finishes.
                _apiInvokers.ForEach(invoker => invoker.PushMessage(message));
            }
        }

        #region IApiManager接口

        /// <summary>
        /// 添加小程序Api实例
        /// </summary>
        /// <param name="apiType">Api类型</param>
        /// <param name="apiInstance">Api实例</param>
        /// <returns></returns>
        public bool AddApi(string apiType, IMiniProgramApi apiInstance)
        {
            try
            {
                // The first instance registered under a type wins. A later one with the same key
                // returns false and leaves the existing entry in place.
                if (!_mApiInstances.ContainsKey(apiType))
                {
                    _mApiInstances[apiType] = apiInstance;
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    String.Format("Add Api Instance Failed! api=>{0}, exception=>{1}", apiType, ex), true));
            }
            return false;
        }

        /// <summary>
        /// 调用指定的API功能: 根据格式："https://www.zenterix.com/callpc?func=APINAME&param=APIPARAM&state=APISTATUSINFO"
        /// </summary>
        /// <param name="apiProperty">Api调用属性</param>
        /// <returns></returns>
        public bool InvokeApi(ApiProperty apiProperty)
        {
            try
            {
                // An unknown func type returns false. A key registered with a null instance still
                // returns true without executing anything.
                if (!_mApiInstances.ContainsKey(apiProperty.FuncType))
                {
                    return false;
                }

                var apiInstance = _mApiInstances[apiProperty.FuncType];
                if (apiInstance != null)
                {
                    apiInstance.StartExecute(apiProperty);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                    String.Format("Invoke Api Failed! exception=>{0}", ex), true));
                return false;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitAllApis()
        {
            var clientApi = new MiniProgramClientApi();
            // An API is registered only if its own Initialize succeeds, so a failed initialization
            // leaves its type unknown to InvokeApi.
            if (clientApi.Initialize(this)) AddApi("client", clientApi);
            var tafApi = new MiniProgramTafApi();
            if (tafApi.Initialize(this)) AddApi("taf", tafApi);
        }

        public void Initialize()
        {
            InitAllApis();
            _mAuthStatusCache.Initialize();
            _mClientMessageCenter.Initialize();
        }

        public IUserAuthorization GetUserAuthorization()
        {
            return _mAuthStatusCache;
        }

        #endregion
    }
}
