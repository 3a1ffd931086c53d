/*
 * Runs the application's login sessions, one per SessionType, through a lazily created shared
 * instance. Each type has a procedure holder that records whether a session is running, and a
 * background session that keeps the handlers registered for that type. A start either joins the
 * running session or wraps a new procedure in a HostLoginProcedure with a fresh LoginSession
 * constructed from the background session. On finish the holder is cleared and
 * ProcedureResultTranslator delivers the result. Proxy initialization starts an anonymous session,
 * and its result handling starts auto login.
 */
using Zenterix.Login.Model;
using Zenterix.Login.Procedure;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Session.ResultHandler;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenterix.Login.Session
{
    public class LoginSessionGuard
    {
        public static LoginSessionGuard Impl => LazyImpl.Value;

        /// <summary>
        /// Holds one holder per session type, created on first use. While a holder is executing,
        /// further starts of that type join it.
        /// </summary>
        private readonly Dictionary<SessionType, LoginProcedureHolder> _loginProcedureHolders = new Dictionary<SessionType, LoginProcedureHolder>();
        /// <summary>
        /// Background sessions are created with a null argument. They collect the long-lived
        /// handlers added by the constructor and the Register methods.
        /// </summary>
        private readonly Dictionary<SessionType, LoginSession> _backgroundSessions = new Dictionary<SessionType, LoginSession>();
        private readonly LoginProxy _loginProxy = new LoginProxy();

        public LoginSessionGuard()
        {
            // The same LoginProxyHandler and AccountUpgradeHandler instances serve both auto and
            // manual login. Each of the three types gets its own LoginSuccessRateHandler.
            var loginProxyHandler = new LoginProxyHandler(_loginProxy);
            RegisterLoginSession(SessionType.AutoLogin, loginProxyHandler);
            RegisterLoginSession(SessionType.ManualLogin, loginProxyHandler);

            var accountUpgradeHandler = new AccountUpgradeHandler();
            RegisterLoginSession(SessionType.AutoLogin, accountUpgradeHandler);
            RegisterLoginSession(SessionType.ManualLogin, accountUpgradeHandler);

            RegisterLoginSession(SessionType.AnonymousLogin, new LoginSuccessRateHandler(SessionType.AnonymousLogin));
            RegisterLoginSession(SessionType.AutoLogin, new LoginSuccessRateHandler(SessionType.AutoLogin));
            RegisterLoginSession(SessionType.ManualLogin, new LoginSuccessRateHandler(SessionType.ManualLogin));
        }

        public async Task Initialize(string sGuid, string sMachineId)
        {
            // The handler is attached before awaiting Init, so an ActInitialized raised during
            // Init is not missed. An Init failure is logged and not rethrown, so the returned task
            // still completes normally.
            _loginProxy.ActInitialized += OnLoginProxyInitialized;
            try
            {
                await _loginProxy.Init("YOUR_APP_ID", "YOUR_APP_SECRET", true, false, sGuid, sMachineId);
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Login Wrapper Initialize Failed! exception=>{e}");
            }
        }

        private void OnLoginProxyInitialized()
        {
            // StartAutoLoginSession is tied to the handling of the anonymous session's result
            // through this PostHandleEvent. No inner LoginResultHandler is set.
            StartAnonymousLoginSession(new ClappedResultHandler
            {
                PostHandleEvent = (args) =>
                {
                    StartAutoLoginSession();
                }
            });
        }

        private void StartAnonymousLoginSession(ILoginResultHandler loginResultHandler = null)
        {
            StartLoginSession(new AnonymousLoginProcedure(), SessionType.AnonymousLogin, loginResultHandler);
        }

        /// <summary>
        /// Registers a handler for both auto and manual sessions. Anonymous sessions need
        /// RegisterAnonymousLoginSession.
        /// </summary>
        public void RegisterLoginSession(ILoginResultHandler resultHandler)
        {
            RegisterLoginSession(SessionType.AutoLogin, resultHandler);
            RegisterLoginSession(SessionType.ManualLogin, resultHandler);
        }

        public void RegisterAnonymousLoginSession(ILoginResultHandler resultHandler)
        {
            RegisterLoginSession(SessionType.AnonymousLogin, resultHandler);
        }

        private void RegisterLoginSession(SessionType sessionType, ILoginResultHandler resultHandler)
        {
            // A null handler is ignored. The session object is locked while appending, so
            // registrations from several threads do not interleave.
            if (resultHandler == null)
            {
                return;
            }

            var session = GetBackgroundLoginSession(sessionType);
            if (session == null)
            {
                Logging.Impl.Error($"Invalid background login session instance! type=>{sessionType}");
                return;
            }

            lock (session)
            {
                session.AppendHandler(resultHandler);
            }
        }

        private LoginSession GetBackgroundLoginSession(SessionType sessionType)
        {
            try
            {
                lock (_backgroundSessions)
                {
                    if (_backgroundSessions.ContainsKey(sessionType))
                    {
                        return _backgroundSessions[sessionType];
                    }

                    var session = new LoginSession(null);
                    _backgroundSessions[sessionType] = session;
                    return session;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"GetBackgroundLoginSession Error! exception=>{e}");
            }

            return null;
        }

        public void StartAutoLoginSession(ILoginResultHandler resultHandler = null)
        {
            StartLoginSession(new AutoLoginProcedure(), SessionType.AutoLogin, resultHandler);
        }

        public void StartManualLoginSession(ILoginResultHandler resultHandler = null)
        {
            // History and Register differ only in the LoginType given to LoginWindowProcedure.
            // Both run as the ManualLogin type, so a register start while a manual login is
            // running joins that login.
            StartManualLoginSessionByType(LoginType.History, resultHandler);
        }

        public void StartManualRegisterSession(ILoginResultHandler resultHandler = null)
        {
            StartManualLoginSessionByType(LoginType.Register, resultHandler);
        }

        private void StartManualLoginSessionByType(LoginType loginType, ILoginResultHandler resultHandler = null)
        {
            var loginProcedure = new LoginWindowProcedure { LoginType = loginType };
            StartLoginSession(loginProcedure, SessionType.ManualLogin, resultHandler);
        }

        /// <summary>
        /// 开始登陆Session，外层必须使用主线程调用，否则可能产生副作用
        /// </summary>
        private void StartLoginSession(ILoginProcedure loginProcedure, SessionType sessionType, ILoginResultHandler resultHandler = null)
        {
            ILoginProcedure procedureToExecute = null;

            var procedureHolder = GetLoginSessionProcedure(sessionType);
            if (procedureHolder == null)
            {
                Logging.Impl.Error($"Start Login Session Failed! name=>{sessionType}");
                return;
            }

            lock (procedureHolder)
            {
                // While a session of this type runs, the new loginProcedure is dropped and the
                // caller's handler is attached to the running session instead.
                if (procedureHolder.IsExecuting)
                {
                    procedureHolder.AppendResultHandler(resultHandler);
                }
                else
                {
                    // The new session is constructed with this type's background session, the one
                    // that holds the handlers registered for the type.
                    var loginSession = new LoginSession(GetBackgroundLoginSession(sessionType));

                    // 登录会话的缓存链表中，追加登录代理；并创建登录包裹程序（即外层提交登录执行的程序）
                    loginSession.Cache.AddCache(_loginProxy);
                    procedureToExecute = new HostLoginProcedure(loginProcedure) { 
                        LoginSession = loginSession, 
                        ActExecuteFinish = result => OnExecuteFinish(procedureHolder, result)
                    };

                    procedureHolder.HoldProcedure(procedureToExecute);
                    procedureHolder.AppendResultHandler(resultHandler);
                }
            }

            // The procedure starts after the lock is released. Its initialization, and a
            // synchronous finish that calls OnExecuteFinish and locks the holder again, therefore
            // run outside this lock.
            if (procedureToExecute != null)
            {
                StartExecuteProcedure(procedureToExecute);
            }
        }

        private LoginProcedureHolder GetLoginSessionProcedure(SessionType sessionType)
        {
            lock (_loginProcedureHolders)
            {
                try
                {
                    if (_loginProcedureHolders.ContainsKey(sessionType))
                    {
                        return _loginProcedureHolders[sessionType];
                    }

                    var procedureHolder = new LoginProcedureHolder();
                    _loginProcedureHolders[sessionType] = procedureHolder;
                    return procedureHolder;
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"Get Login Session Procedure Failed! exception=>{e}");
                    return null;
                }
            }
        }

        private void StartExecuteProcedure(ILoginProcedure loginProcedure)
        {
            // A failed Initialize still finishes the procedure, as Error with an InitializeFailed
            // parameter. That result passes through HostLoginProcedure.FinishExecute and
            // OnExecuteFinish, and ProcedureResultTranslator turns it into LoginError on the
            // session.
            if (loginProcedure.Initialize(null))
            {
                loginProcedure.StartProcedure();
            }
            else
            {
                loginProcedure.FinishExecute(ProcedureResult.New(FinishReason.Error, 
                    InnerErrorParam.New(InnerErrorType.InitializeFailed, loginProcedure)));
            }
        }

        private void OnExecuteFinish(LoginProcedureHolder loginProcedureHolder, ProcedureResult result)
        {
            LoginSession loginSession;
            // The session is read and the holder cleared under the lock, but the result is
            // translated after the lock is released. A handler that starts another session of the
            // same type therefore gets a new session instead of joining the finished one.
            lock (loginProcedureHolder)
            {
                loginSession = loginProcedureHolder.LoginSession;
                loginProcedureHolder.ClearProcedure();
            }

            ProcedureResultTranslator.TranslateResult(loginSession, result);
        }

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates exactly one guard, even when Impl is first
        /// read from several threads at once.
        /// </summary>
        private static readonly Lazy<LoginSessionGuard> LazyImpl = new Lazy<LoginSessionGuard>(() => {
            return new LoginSessionGuard();
        });
    }
}
