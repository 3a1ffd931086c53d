/*
 * Handles three client API calls for the user card package: one read, plus registering and
 * removing an update listener. Every reply goes back through the base class's OnExecuteFinish or
 * OnExecuteError, and exceptions become InnerError replies. The read and listen calls answer
 * UserNotLogin when the central user info is not logged in, but the removal call does not check
 * login. The read answers straight from the manager's held list when one exists; otherwise it
 * sends a request and answers from the callback.
 */
using CefSharp;
using SynoTec.MiniProgram.Api.ClientApi.Parameters;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Api.Util;
using SynoTec.MiniProgram.Util;
using SynoTec.MsgBus;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace SynoTec.MiniProgram.Api.ClientApi
{
    class UserCardPackage : ClientBaseApi
    {
        public void getUserCardPackage(ApiProperty apiProperty)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.UserNotLogin, $"获取失败 exception= Not Login (没有登录)");
                    return;
                }

                // A null result means no list is held yet, and only then is the request below
                // sent.
                var list = UserCardPackageManager.Instance.GetUserCardPackage();

                if (list != null)
                {
                    UserCardItemCountLists UserListItem = new UserCardItemCountLists();
                    UserListItem.vUserCardItemCountLists = list;
                    OnExecuteFinish(apiProperty, UserListItem);
                }
                else
                {
                    // The reply comes from this callback, so the caller gets exactly one answer on
                    // either branch. If the callback runs after this method returns, the catch
                    // below does not cover it.
                    UserCardPackageManager.Instance.ReqGetUserCardPackage((obj) =>
                    {
                        // A null or any non-ArrayList result gives InnerError instead of an empty
                        // list.
                        if (obj != null && obj is ArrayList)
                        {
                            UserCardItemCountLists UserListItem = new UserCardItemCountLists();
                            UserListItem.vUserCardItemCountLists = (ArrayList)obj;
                            OnExecuteFinish(apiProperty, UserListItem);
                        }
                        else
                        {
                            OnExecuteError(apiProperty, ApiErrorCode.InnerError, $"获取原生位置失败,原生数据丢失");
                        }
                    });
                }
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InnerError, $"获取失败 exception={e}");
            }
        }
        public void onUserCardPackageUpdate(ApiProperty apiProperty)
        {
            try
            {
                // This parse runs before the login check, so malformed request text yields
                // InnerError even when the user is logged out.
                var callbackInfo = JsonConvert.DeserializeObject<UserCardListen>(apiProperty.TafReq);

                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.UserNotLogin, $"获取失败 exception= Not Login (没有登录)");
                    return;
                }
                // Only the callback name is handed to the invoker.
                apiProperty.ApiInvoker.OnUserCardPackageUpdate(callbackInfo.cbName);

                OnExecuteFinish(apiProperty, $"监听成功");
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InnerError, $"监听失败 exception={e}");
            }
        }

        /// <summary>
        /// Succeeds whether or not the user is logged in or a listener is present.
        /// </summary>
        public void offUserCardPackageUpdate(ApiProperty apiProperty)
        {
            try
            {
                // Unregisters only when a listener exists and ignores any failure, so a second
                // call does nothing. A success reply is sent either way.
                if (apiProperty.ApiInvoker.IsOnUserCardPackageUpdate())
                {
                    try
                    {
                        apiProperty.ApiInvoker.OffOnUserCardPackageUpdate();
                    }
                    catch
                    {
                    }
                }

                OnExecuteFinish(apiProperty, $"取消监听成功");
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InnerError, $"监听失败 exception={e}");
            }
        }
    }
}
