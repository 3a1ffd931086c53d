/*
 * Drives the flow that makes sure a user has authorized an extension before it proceeds. It asks
 * the injected authorization service for the current status. It then reports success at once, or
 * shows a modal consent window on the UI thread and, if the user agrees, asks the service to
 * record the grant, or reports a failure. Outcomes go only to the supplied grant handler.
 * SetUserAuthorization must be called first, or every request fails immediately.
 */
using System;

using GalaSoft.MvvmLight.Threading;

using Zenterix.WatchFrame.MiniProgram.Layout;

namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 用户授权过程处理
    /// </summary>
    internal class UserAuthorizeProcedure
    {
        private IUserAuthorization _userAuthorization;

        public void SetUserAuthorization(IUserAuthorization userAuthorization)
        {
            this._userAuthorization = userAuthorization;
        }

        /// <summary>
        /// Apart from the missing-service case, the handler is called later from the service's
        /// callbacks, so its methods must not assume they run on the calling thread.
        /// </summary>
        public void GrantUserAuthorization(ZENTERIX.ExtMain extMain, IGrantUserAuthHandler grantUserAuth)
        {
            if (_userAuthorization == null)
            {
                if (grantUserAuth != null) grantUserAuth.OnUserAuthorizeFailed("无法授权！");
                return;
            }

            _userAuthorization.QueryUserAuthInfo(extMain.extUuid, (status, exception) =>
            {
                // An exception from the query takes priority over the status, which is ignored in
                // that case.
                if (exception != null)
                {
                    if (grantUserAuth != null) grantUserAuth.OnHandleException(exception);
                    return;
                }

                // A status that matches none of the cases, such as one cast from an unmapped
                // value, calls no handler method.
                switch (status)
                {
                    case AuthStatus.Authorized:           //已授权
                        if (grantUserAuth != null) grantUserAuth.OnUserAuthorized();
                        break;
                    case AuthStatus.Undetermined:   //未确定-->授权后
                    case AuthStatus.Unauthorized:   //未授权 
                        // Both undetermined and unauthorized users see the consent window, and the
                        // service is asked to record the authorization only if they grant it.
                        ShowUserAuthorizationGrantTip(extMain, userAuthorized =>
                            {
                                if (userAuthorized)
                                {
                                    // The null-conditional re-reads the field because
                                    // SetUserAuthorization may have replaced or cleared it while
                                    // the dialog was open. If it is null, no handler method is
                                    // called.
                                    _userAuthorization?.Authorize(extMain.extUuid, isAuthSuccess =>
                                        {
                                            if (isAuthSuccess)
                                            {
                                                if (grantUserAuth != null) grantUserAuth.OnUserAuthorized();
                                            }
                                            else
                                            {
                                                if (grantUserAuth != null)
                                                    grantUserAuth.OnUserAuthorizeFailed("授权接口调用失败！");
                                            }
                                        });
                                    return;
                                }

                                if (grantUserAuth != null) grantUserAuth.OnUserDeniedAuth();
                            });
                        break;
                    // Unknown is treated as not logged in and reported as a cancelled login.
                    case AuthStatus.Unknown:       //未知-->未登录
                        if (grantUserAuth != null) grantUserAuth.OnUserCanceledLogin();
                        break;
                }
            });
        }

        /// <summary>
        /// Marshals to the UI thread because the query callback may arrive on another thread. It
        /// then blocks in a modal dialog owned by the tool window or, when that is null, the main
        /// window.
        /// </summary>
        private void ShowUserAuthorizationGrantTip(ZENTERIX.ExtMain extMain, Action<bool> act)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(
                ()=>
                    {
                        try
                        {
                            UserAuthQueryWin userAuthQueryWin = new UserAuthQueryWin
                                {
                                    Owner = global::MsgBus.CenterInfo.Instance().toolWindow ?? System.Windows.Application.Current.MainWindow,
                                    NickName = global::MsgBus.CenterInfo.Instance().sRoomPresenterNick,
                                    ServiceName = extMain.extName
                                };
                            userAuthQueryWin.ShowDialog();
                            // act receives the dialog's AuthGranted flag after the dialog closes.
                            // If creating or showing the dialog throws, the error is only logged
                            // and act is never called, so the grant handler hears nothing.
                            if (act != null) act(userAuthQueryWin.AuthGranted);
                        }
                        catch (Exception ex)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(
                                String.Format("On Grant User Auth UI Failed! exception=>{0}", ex), true));
                        }
                    }
                );
        }
    }
}
