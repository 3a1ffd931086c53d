/*
 * Wraps an ExtAuthUi and keeps the last known authorization status for each extUuid in a
 * dictionary, so repeated checks can skip the server. Initialize must be called to hook login
 * changes, which empty the cache. QueryUserAuthInfo answers from the cache first and writes server
 * answers back. Authorize and UnAuthorize start with that query, skip the server when the status
 * already matches, and store the outcome. The dictionary is read and written under a lock on the
 * dictionary itself.
 */
using System;
using System.Collections.Generic;
using Zenterix.MsgBus;
using ZENTERIX;

namespace Zenterix.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 对ExtAuthUi做出修正：具备用户授权状态缓存能力
    /// </summary>
    internal class UserAuthStatusCache : IUserAuthorization
    {
        
        /// <summary>
        /// 本类增加用户授权状态缓存，但是这些缓存需要更新，下面两种情况需要更新
        /// 1、登陆-身份变化，比如抛开登陆进行登陆，就要清零用户授权状态缓存
        /// 如果是相同用户登陆，那么用户授权状态缓存最好也清零，因为这种小游戏可能很久才进入直播间的
        /// </summary>
        public void Initialize()
        {
            // Any login state change, whether a new user or the same one, clears every cached
            // status, so the next query goes back to the server.
            LoginService.Instance.LoginStateChanged += (param) =>
            {
                ClearCache();
            };
        }

        /// <summary>
        /// 获得用户授权状态缓存
        /// 如果有就直接返回，用户授权状态；如果没有就返回Unknown
        /// </summary>
        /// <returns></returns>
        private AuthStatus GetUserAuthStatusCache(string extUuid)
        {
            lock (_mAuthStatuses)
            {
                // Unknown doubles as the miss value, so a cached Unknown is treated as if nothing
                // were stored.
                return _mAuthStatuses.ContainsKey(extUuid) ? _mAuthStatuses[extUuid] : AuthStatus.Unknown;
            }
        }

        /// <summary>
        /// 查询是否授权
        /// 1、如果未登录，那么就返回未授权
        /// 2、是否有授权状态-缓存
        /// 3、有就直接返回，没有就说明真的没有授权，再原有代码一样，发送请求，但是结果存入缓存中
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        public void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act)
        {
            // When no user is logged in, the answer is Unknown at once and nothing is cached or
            // requested.
            if (!CenterInfo.Instance.UserInfo.bLogined)
            {
                act?.Invoke(AuthStatus.Unknown, null);
                return;
            }

            AuthStatus cacheAuthStatus = GetUserAuthStatusCache(extUuid);
            if (cacheAuthStatus != AuthStatus.Unknown)
            {
                act?.Invoke(cacheAuthStatus, null);
                return;
            }

            // Whatever the server answers is cached, including Unknown after an error; because
            // Unknown counts as a miss, that case is fetched again next time, while Authorized or
            // Unauthorized are reused until the cache is cleared.
            _mAuthUi.QueryUserAuthInfo(extUuid, (authStatus, exception) =>
            {
                UpdateAuthStatus(extUuid, authStatus);
                act?.Invoke(authStatus, exception);
            });
        }

        /// <summary>
        /// 更新授权状态缓存
        /// </summary>
        private void UpdateAuthStatus(string extUuid, AuthStatus authStatus)
        {
            lock (_mAuthStatuses)
            {
                if (_mAuthStatuses.ContainsKey(extUuid))
                {
                    _mAuthStatuses[extUuid] = authStatus;
                }
                else
                {
                    _mAuthStatuses.Add(extUuid, authStatus);
                }
            }
        }
        
        /// <summary>
        /// 清理授权状态缓存
        /// </summary>
        public void ClearCache()
        {
            lock (_mAuthStatuses)
            {
                _mAuthStatuses.Clear();
            }
        }




        /// <summary>
        /// 用户授权
        /// 1、前置检查:服务器查询有些错误，那不行，服务器查询用户是已经授权了，但是它这次又想再授权
        /// 2、检查是否有授权状态-缓存，有直接返回结果
        /// 3、没有授权状态-缓存，就调用服务器接口进行授权
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        public void Authorize(string extUuid, Action<bool> act)
        {
            // The pre-check goes through the cache, so an extUuid already known as Authorized
            // returns true without a request; Unknown, Undetermined and Unauthorized all lead to a
            // server call.
            QueryUserAuthInfo(extUuid, (authStatus, exception) =>
            {
                // 递交授权请求并不需要抓取异常
                if (exception != null)
                {
                    act?.Invoke(false);
                    return;
                }

                if (authStatus == AuthStatus.Authorized)
                {
                    act?.Invoke(true);
                    return;
                }

                _mAuthUi.Authorize(extUuid, (authorized) =>
                {
                    // The cache records the server outcome; for example, a false reply stores
                    // Unauthorized.
                    UpdateAuthStatus(extUuid, authorized ? AuthStatus.Authorized : AuthStatus.Unauthorized);
                    act?.Invoke(authorized);
                });
            });
        }

        /// <summary>
        /// 用户取消-授权
        /// 1、前置检查:服务器查询有些错误，那不行，服务器查询用户是已经取消授权了，但是它这次又想再取消授权
        /// 2、检查是否有授权状态-缓存，有直接返回结果
        /// 3、没有授权状态-缓存，就调用服务器接口进行取消授权
        /// </summary>
        /// <param name="extUuid"></param>
        /// <param name="act"></param>
        public void UnAuthorize(string extUuid, Action<bool> act)
        {
            QueryUserAuthInfo(extUuid, (authStatus, exception) =>
            {
                // 递交授权请求并不需要抓取异常
                if (exception != null)
                {
                    act?.Invoke(false);
                    return;
                }

                // Revoking an ext that is already Unauthorized counts as success without a
                // request.
                if (authStatus == AuthStatus.Unauthorized)
                {
                    act?.Invoke(true);
                    return;
                }

                _mAuthUi.UnAuthorize(extUuid, (unAuthorized) =>
                {
                    // A failed revoke caches the status queried before it, which assumes the server
                    // state did not change.
                    UpdateAuthStatus(extUuid, unAuthorized ? AuthStatus.Unauthorized : authStatus);
                    act?.Invoke(unAuthorized);
                });
            });
        }

        /// <summary>
        /// 获取JWT，JWT不是用来授权的，不需要经过授权，也没有用户的授权状态
        /// 要重新定义一个业务：获取JWT
        /// </summary>
        /// <param name="extMain"></param>
        /// <param name="act"></param>
        public void GetJwt(ExtMain extMain, Action<string> act)
        {
            // Token requests bypass the cache and go straight to the wrapped ExtAuthUi.
            _mAuthUi.GetJwt(extMain, act);
        }

        /// <summary>
        /// 修正和经理交流的结果：用户点击红色的叉号，这时要当做没有授权
        /// </summary>
        /// <param name="extUuid"></param>
        public void UpdateAuthorizeCache(string extUuid, AuthStatus authStatus)
        {
            // Only keys already in the cache are changed; an extUuid that was never queried is not
            // added, so a later query still asks the server.
            lock (_mAuthStatuses)
            {
                if (_mAuthStatuses.ContainsKey(extUuid))
                {
                    _mAuthStatuses[extUuid] = authStatus;
                }
            }
        }

        /// <summary>
        /// The wrapped instance is created here rather than passed in, so every server call of this
        /// class goes through ExtAuthUi.
        /// </summary>
        private readonly ExtAuthUi _mAuthUi = new ExtAuthUi();
        private readonly Dictionary<string, AuthStatus> _mAuthStatuses = new Dictionary<string, AuthStatus>();
    }
}
