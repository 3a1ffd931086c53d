/*
 * Drives the grant flow for an ext. It checks the current status through the IUserAuthorization
 * given to SetUserAuthorization, shows a dialog when the user has not granted yet, submits the
 * grant, and reports the outcome through an IGrantUserAuthHandler. SetUserAuthorization must be
 * called before GrantUserAuthorization; otherwise the flow stops at once with a failure message.
 * Every step is asynchronous, so the handler is called from nested callbacks, not before the
 * method returns.
 */
using System;
using System.Windows;
using ZENTERIX;

using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.MiniProgram.Layout;
using Zenterix.MsgBus;

namespace Zenterix.MiniProgram.Api.Authorize
{
    /// <summary>
    /// 用户授权环节，授权窗口和授权接口是否成功调用的结果
    /// </summary>
    internal class UserAuthorizeProcedure
    {
        private IUserAuthorization _userAuthorization;

        public void SetUserAuthorization(IUserAuthorization userAuthorization)
        {
            _userAuthorization = userAuthorization;
        }

        /// <summary>
        /// 授权流程3：发送用户授权请求，授权界面是否授权，加上授权接口是否调用成功
        /// </summary>
        /// <param name="extMain"></param>
        /// <param name="grantUserAuth"></param>
        public void GrantUserAuthorization(ExtMain extMain, IGrantUserAuthHandler grantUserAuth)
        {
            if (_userAuthorization == null)
            {
                grantUserAuth?.OnUserAuthorizeFailed("无法授权！");
                return;
            }

            _userAuthorization?.QueryUserAuthInfo(extMain.extUuid, (status, exception) =>
            {
                if (exception != null)
                {
                    grantUserAuth?.OnHandleException(exception);
                    return;
                }

                // Authorized skips the dialog; Undetermined and Unauthorized both show it;
                // Unknown, which the cache also returns when no user is logged in, is reported as
                // a cancelled login. A value outside these cases calls no handler method.
                switch (status)
                {
                    case AuthStatus.Authorized:
                        grantUserAuth?.OnUserAuthorized();
                        break;
                    case AuthStatus.Undetermined:
                    case AuthStatus.Unauthorized:
                        ShowUserAuthorizationGrantTip(extMain, (userAuthorized) =>
                        {
                            if (userAuthorized)
                            {
                                // The grant request is sent only after the user accepts in the
                                // dialog; a refusal ends the flow with OnUserDeniedAuth.
                                _userAuthorization?.Authorize(extMain.extUuid, (isAuthSuccess) =>
                                {
                                    if (isAuthSuccess)
                                    {
                                        grantUserAuth?.OnUserAuthorized();
                                    }
                                    else
                                    {
                                        grantUserAuth?.OnUserAuthorizeFailed("授权接口调用失败！");
                                    }
                                });
                            }
                            else
                            {
                                grantUserAuth?.OnUserDeniedAuth();
                            }
                        });
                        break;
                    case AuthStatus.Unknown:
                        grantUserAuth?.OnUserCanceledLogin();
                        break;
                }
            });
        }

        ///  <summary>
        ///  显示授权窗口
        ///  </summary>
        ///  <param name="extMain"></param>
        ///  <param name="act"></param>
        private void ShowUserAuthorizationGrantTip(ExtMain extMain, Action<bool> act)
        {
            // The dialog is built on the UI thread, and ShowDialog blocks there until it closes;
            // act then receives the window's AuthGranted value.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var win = new UserAuthQueryWin
                    {
                        Owner = CenterInfo.Instance.toolWindow ?? Application.Current.MainWindow,
                        NickName = CenterInfo.Instance.sRoomPresenterNick,
                        ServiceName = extMain.extName
                    };

                    win.ShowDialog();
                    act?.Invoke(win.AuthGranted);
                }
                catch (Exception ex)
                {
                    // An exception here is only logged, so act is not called and the flow gets no
                    // answer.
                    Logging.Impl.Error($"On Grant User Auth UI Failed! exception=>{ex}");
                }
            });
        }
    }
}
