using System;
using System.Collections.Generic;
using Zenterix.Login.Procedure.EventHandler.EventArgs;

namespace Zenterix.Login.Procedure.EventHandler
{
    /// <summary>
    /// Passes each kit callback through its handlers in the order they were added, until one of
    /// them marks it handled.
    /// </summary>
    internal class OnionEventHandler : ILoginEventHandler
    {
        private readonly List<ILoginEventHandler> _handlers = new List<ILoginEventHandler>();
        private readonly object _lock = new object();

        public void AddEventHandler(ILoginEventHandler handler)
        {
            lock (_lock)
            {
                if (handler != null && !_handlers.Contains(handler))
                    _handlers.Add(handler);
            }
        }

        public void RemoveEventHandler(ILoginEventHandler handler)
        {
            lock (_lock)
            {
                _handlers.Remove(handler);
            }
        }

        public void ClearAll()
        {
            lock (_lock)
            {
                _handlers.Clear();
            }
        }

        private void Pass<T>(T args, Action<ILoginEventHandler, T> call) where T : LoginProcedureEventArgs
        {
            ILoginEventHandler[] handlers;
            lock (_lock)
            {
                handlers = _handlers.ToArray();
            }

            foreach (var handler in handlers)
            {
                call(handler, args);
                if (args.Handled)
                    break;
            }
        }

        public void SmsUp(SmsUpArgs args) => Pass(args, (h, a) => h.SmsUp(a));

        public void JumpUrl(JumpUrlArgs args) => Pass(args, (h, a) => h.JumpUrl(a));

        public void VerifyFailed(VerifyFailedArgs args) => Pass(args, (h, a) => h.VerifyFailed(a));

        public void CallKickOff(CallKickOffArgs args) => Pass(args, (h, a) => h.CallKickOff(a));

        public void CallLoginSuccess(CallLoginSuccessArgs args) => Pass(args, (h, a) => h.CallLoginSuccess(a));

        public void CallLoginFailed(DescriptionEventArgs args) => Pass(args, (h, a) => h.CallLoginFailed(a));

        public void CallForceUpgrade(DescriptionEventArgs args) => Pass(args, (h, a) => h.CallForceUpgrade(a));

        public void SendSmsFailed(DescriptionEventArgs args) => Pass(args, (h, a) => h.SendSmsFailed(a));

        public void SendSmsSuccess(DescriptionEventArgs args) => Pass(args, (h, a) => h.SendSmsSuccess(a));

        public void SendSmsJumpUrl(SendSmsJumpUrl args) => Pass(args, (h, a) => h.SendSmsJumpUrl(a));

        public void AnonymousLoginFinish(AnonymousLoginFinishArgs args) => Pass(args, (h, a) => h.AnonymousLoginFinish(a));

        public void RegisterFail(DescriptionEventArgs args) => Pass(args, (h, a) => h.RegisterFail(a));

        public void CheckMobileRegResult(CheckMobileRegResultArgs args) => Pass(args, (h, a) => h.CheckMobileRegResult(a));
    }
}
