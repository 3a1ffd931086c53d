/*
 * Forwards each ILoginEventHandler call unchanged to LoginEventHandler, so callers can keep one
 * proxy while the target handler is swapped. With no target set, every call is dropped and
 * args.Handled is left as it was.
 */
using System;
using System.Windows;
using Zenterix.Login.Procedure.EventHandler.EventArgs;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class EventHandlerProxy : ILoginEventHandler
    {
        /// <summary>
        /// The current target; it is read on each call, so a replacement takes effect on the next
        /// event.
        /// </summary>
        public ILoginEventHandler LoginEventHandler { get; set; }

        public void SmsUp(SmsUpArgs args)
        {
            // There is no wrapper or thread switch here, unlike ClappedEventHandler, so the target
            // runs on the caller's thread.
            LoginEventHandler?.SmsUp(args);
        }

        public void JumpUrl(JumpUrlArgs args)
        {
            LoginEventHandler?.JumpUrl(args);
        }

        public void VerifyFailed(VerifyFailedArgs args)
        {
            LoginEventHandler?.VerifyFailed(args);
        }

        public void CallKickOff(CallKickOffArgs args)
        {
            LoginEventHandler?.CallKickOff(args);
        }

        public void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            // Whether the event counts as handled is decided only by the target.
            LoginEventHandler?.CallLoginSuccess(args);
        }

        public void CallLoginFailed(DescriptionEventArgs args)
        {
            LoginEventHandler?.CallLoginFailed(args);
        }

        public void CallForceUpgrade(DescriptionEventArgs args)
        {
            LoginEventHandler?.CallForceUpgrade(args);
        }

        public void SendSmsFailed(DescriptionEventArgs args)
        {
            LoginEventHandler?.SendSmsFailed(args);
        }

        public void SendSmsSuccess(DescriptionEventArgs args)
        {
            LoginEventHandler?.SendSmsSuccess(args);
        }

        public void SendSmsJumpUrl(SendSmsJumpUrl args)
        {
            LoginEventHandler?.SendSmsJumpUrl(args);
        }

        public void AnonymousLoginFinish(AnonymousLoginFinishArgs args)
        {
            LoginEventHandler?.AnonymousLoginFinish(args);
        }

        public void RegisterFail(DescriptionEventArgs args)
        {
            LoginEventHandler?.RegisterFail(args);
        }

        public void CheckMobileRegResult(CheckMobileRegResultArgs args)
        {
            LoginEventHandler?.CheckMobileRegResult(args);
        }
    }
}
