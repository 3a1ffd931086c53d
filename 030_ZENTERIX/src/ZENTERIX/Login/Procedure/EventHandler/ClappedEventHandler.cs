/*
 * Wraps another login event handler. Each ILoginEventHandler callback is packed into a delegate
 * and passed to InvokeHandler from ClappedFunctionInvoker. That delegate forwards the same args to
 * EventHandler, and does nothing when EventHandler is null.
 */
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Utils;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class ClappedEventHandler : ClappedFunctionInvoker, ILoginEventHandler
    {
        public ILoginProcedure LoginProcedure { get; set; }
        /// <summary>
        /// Receives the forwarded calls; each delegate reads this property when it runs, not when
        /// it is built, so a replacement made in between is the one called.
        /// </summary>
        public ILoginEventHandler EventHandler { get; set; }

        public void SmsUp(SmsUpArgs args)
        {
            // Every method below repeats this pattern with only the called member changed, so each
            // interface member needs a matching wrapper here.
            InvokeHandler(() => { EventHandler?.SmsUp(args); });
        }

        public void JumpUrl(JumpUrlArgs args)
        {
            InvokeHandler(() => { EventHandler?.JumpUrl(args); });
        }

        public void VerifyFailed(VerifyFailedArgs args)
        {
            InvokeHandler(() => { EventHandler?.VerifyFailed(args); });
        }

        public void CallKickOff(CallKickOffArgs args)
        {
            InvokeHandler(() => { EventHandler?.CallKickOff(args); });
        }

        public void CallLoginSuccess(CallLoginSuccessArgs args)
        {
            InvokeHandler(() => { EventHandler?.CallLoginSuccess(args); });
        }

        public void CallLoginFailed(DescriptionEventArgs args)
        {
            InvokeHandler(() => { EventHandler?.CallLoginFailed(args); });
        }

        public void CallForceUpgrade(DescriptionEventArgs args)
        {
            InvokeHandler(() => { EventHandler?.CallForceUpgrade(args); });
        }

        public void SendSmsFailed(DescriptionEventArgs args)
        {
            InvokeHandler(() => { EventHandler?.SendSmsFailed(args); });
        }

        public void SendSmsSuccess(DescriptionEventArgs args)
        {
            InvokeHandler(() => { EventHandler?.SendSmsSuccess(args); });
        }

        public void SendSmsJumpUrl(SendSmsJumpUrl args)
        {
            InvokeHandler(() => { EventHandler?.SendSmsJumpUrl(args); });
        }

        public void AnonymousLoginFinish(AnonymousLoginFinishArgs args)
        {
            InvokeHandler(() => { EventHandler?.AnonymousLoginFinish(args); });
        }

        public void RegisterFail(DescriptionEventArgs args)
        {
            InvokeHandler(() => { EventHandler?.RegisterFail(args); });
        }

        public void CheckMobileRegResult(CheckMobileRegResultArgs args)
        {
            InvokeHandler(() => { EventHandler?.CheckMobileRegResult(args); });
        }
    }
}
