/*
 * Fallback login event handler: any event a subclass does not override is treated as unexpected,
 * logged as an error and marked handled. Every event except SendSmsSuccess also ends the procedure
 * as failed, tagged with the LoginFailedType of the same name. Subclasses override single events
 * to give them a real meaning.
 */
using System;
using BelvaTra.Log;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Procedure.Result;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class LogOnlyEventHandler : ILoginProcedureEventHandler, ILoginEventHandler
    {
        /// <summary>
        /// Procedure this handler reports to; when it is null, no result is delivered, since every
        /// FinishExecute call is null-conditional.
        /// </summary>
        public ILoginProcedure LoginProcedure { get; set; }

        /// <summary>
        /// Single exit for failure reports, so a subclass such as AutoLoginEventHandler can change
        /// the reported type for all defaults at once. For example, SmsUp calls it with
        /// LoginFailedType.SmsUp, giving a Failed result whose Params is a LoginFailedParam holding
        /// that type and the args.
        /// </summary>
        protected virtual void OnLoginFailed(LoginFailedType loginFailedType, object args)
        {
            LoginProcedure?.FinishExecute(
                ProcedureResult.New(
                    FinishReason.Failed, LoginFailedParam.New(loginFailedType, args)));
        }

        /// <summary>
        /// The defaults below follow the same three steps: log, report failure, set Handled;
        /// SendSmsSuccess skips the failure step.
        /// </summary>
        public virtual void SmsUp(SmsUpArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.SmsUp, args);
            args.Handled = true;
        }

        public virtual void JumpUrl(JumpUrlArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.JumpUrl, args);
            args.Handled = true;
        }

        public virtual void VerifyFailed(VerifyFailedArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.VerifyFailed, args);
            args.Handled = true;
        }

        /// <summary>
        /// A kick-off gets this failure treatment unless the AfterLoginEventHandler override is in
        /// place.
        /// </summary>
        public virtual void CallKickOff(CallKickOffArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.CallKickOff, args);
            args.Handled = true;
        }

        /// <summary>
        /// A success notice that reaches this default is reported as a failure, so a flow that
        /// expects success must override it, as CommonLoginEventHandler does.
        /// </summary>
        public virtual void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.CallLoginSuccess, args);
            args.Handled = true;
        }

        public virtual void CallLoginFailed(DescriptionEventArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.CallLoginFailed, args);
            args.Handled = true;
        }

        public virtual void CallForceUpgrade(DescriptionEventArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.CallForceUpgrade, args);
            args.Handled = true;
        }

        public virtual void SendSmsFailed(DescriptionEventArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.SendSmsFailed, args);
            args.Handled = true;
        }

        /// <summary>
        /// Only logs, so a successful SMS send does not end the procedure here.
        /// </summary>
        public virtual void SendSmsSuccess(DescriptionEventArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            args.Handled = true;
        }

        public virtual void SendSmsJumpUrl(SendSmsJumpUrl args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.SendSmsJumpUrl, args);
            args.Handled = true;
        }

        public virtual void AnonymousLoginFinish(AnonymousLoginFinishArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.AnonymousLoginFinish, args);
            args.Handled = true;
        }

        public virtual void RegisterFail(DescriptionEventArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.RegisterFail, args);
            args.Handled = true;
        }

        public virtual void CheckMobileRegResult(CheckMobileRegResultArgs args)
        {
            Logging.Impl.Error($"Default Login Event Handler Reached! args=>{args}");
            OnLoginFailed(LoginFailedType.CheckMobileRegResult, args);
            args.Handled = true;
        }
    }
}
