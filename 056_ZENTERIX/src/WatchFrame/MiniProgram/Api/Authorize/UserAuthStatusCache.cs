/*
 * Caches each extension's authorization status by extUuid in front of ExtAuthUi. Queries are
 * answered from the dictionary when possible; otherwise ExtAuthUi is asked and its answer is
 * stored. Authorize and UnAuthorize first query the status, skip the UI call when the status
 * already matches the request, and then record the UI's result. Initialize hooks ClearCache to the
 * login-state event, so each login change empties the cache. All dictionary reads and writes take
 * the dictionary's own lock.
 */
using System;
using System.Collections.Generic;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using ZENTERIX;
using MsgBus;

namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
    internal class UserAuthStatusCache : IUserAuthorization
    {
        public UserAuthStatusCache()
        {
        }

        public void Initialize()
        {
            var centerInfo = CenterInfo.Instance();
            // Both parameters are ignored, so any login-state change drops all entries. Calling
            // Initialize twice adds a second subscription.
            centerInfo.ActLoginState += (uid, bLogin) => ClearCache();
        }

        private AuthStatus GetUserAuthStatusCache(string extUuid)
        {
            lock (_mAuthStatuses)
            {
                // An extUuid that is not in the dictionary yields the value -1 cast to AuthStatus.
                return (AuthStatus)(_mAuthStatuses.ContainsKey(extUuid) ? (int)_mAuthStatuses[extUuid] : -1);
            }
        }

        public void QueryUserAuthInfo(string extUuid, Action<AuthStatus, Exception> act)
        {
            // Without a login, the caller gets Unknown with no exception, and neither the cache
            // nor ExtAuthUi is consulted.
            if (!CenterInfo.Instance().bLogined)
            {
                act?.Invoke(AuthStatus.Unknown, null);
                return;
            }

            var authStatus = GetUserAuthStatusCache(extUuid);

            if (authStatus != AuthStatus.Unknown)
            {
                act?.Invoke(authStatus, null);
                return;
            }
            // The fetched status is stored even when an exception comes back with it, and only
            // after that does the caller's callback run.
            _mAuthUi.QueryUserAuthInfo(extUuid, (status, exception) =>
            {
                UpdateAuthStatus(extUuid, status);
                act?.Invoke(status, exception);
            });
        }

        /// <summary>
        /// Inserts or overwrites, unlike UpdateAuthorizeCache, which only touches existing entries.
        /// </summary>
        private void UpdateAuthStatus(string extUuid, AuthStatus authStatus)
        {
            lock (_mAuthStatuses)
            {
                if (_mAuthStatuses.ContainsKey(extUuid))
                {
                    _mAuthStatuses[extUuid] = authStatus;
                    return;
                }
                _mAuthStatuses.Add(extUuid, authStatus);
            }
        }

        public void ClearCache()
        {
            lock (_mAuthStatuses)
            {
                _mAuthStatuses.Clear();
            }
        }

        public void Authorize(string extUuid, Action<bool> act)
        {
            QueryUserAuthInfo(extUuid, (authStatus, exception) =>
            {
                // A failed query reports false without opening the authorization UI.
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
                // Any status other than Authorized, including Unknown, goes through
                // ExtAuthUi.Authorize; the cache then holds Authorized or Unauthorized, following
                // its answer.
                _mAuthUi.Authorize(extUuid, authorized =>
                {
                    UpdateAuthStatus(extUuid, authorized ? AuthStatus.Authorized : AuthStatus.Unauthorized);
                    act?.Invoke(authorized);
                });
            });
        }

        public void UnAuthorize(string extUuid, Action<bool> act)
        {
            QueryUserAuthInfo(extUuid, (authStatus, exception) =>
            {
                if (exception != null)
                {
                    act?.Invoke(false);
                    return;
                }
                // A status that is already Unauthorized counts as success without calling
                // ExtAuthUi.
                if (authStatus == AuthStatus.Unauthorized)
                {
                    act?.Invoke(true);
                    return;
                }
                _mAuthUi.UnAuthorize(extUuid, unAuthorized =>
                {
                    // A failed revoke keeps the status queried before it.
                    UpdateAuthStatus(extUuid, unAuthorized ? AuthStatus.Unauthorized : authStatus);
                    act?.Invoke(unAuthorized);
                });
            });
        }

        public void GetJwt(ExtMain extMain, Action<string> act)
        {
            _mAuthUi.GetJwt(extMain, act);
        }

        /// <summary>
        /// Only overwrites an extUuid that is already cached; an absent key is ignored, so this
        /// never adds entries.
        /// </summary>
        public void UpdateAuthorizeCache(string extUuid, AuthStatus authStatus)
        {
            lock (_mAuthStatuses)
            {
                if (_mAuthStatuses.ContainsKey(extUuid))
                {
                    _mAuthStatuses[extUuid] = authStatus;
                }
            }
        }

        private readonly ExtAuthUi _mAuthUi = new ExtAuthUi();
        private readonly Dictionary<string, AuthStatus> _mAuthStatuses = new Dictionary<string, AuthStatus>();
    }
}
