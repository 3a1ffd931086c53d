/*
 * Reacts to a kick-off notice after login. A notice for another uid is ignored. Otherwise it
 * reports the logged-out state through LoginService and routes on the notice type. Every other
 * event keeps the LogOnlyEventHandler defaults.
 */
using BelvaTra.Log;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using BelvaTra.Login;

namespace Zenterix.Login.Procedure.EventHandler
{
    internal class AfterLoginEventHandler : LogOnlyEventHandler
    {
        /// <summary>
        /// Uid of the current login; it must be set before a kick-off arrives, because a notice
        /// whose uid differs is only logged.
        /// </summary>
        public long Uid { get; set; }

        public override void CallKickOff(CallKickOffArgs args)
        {
            // long.Parse throws on a null, non-numeric or out-of-range uid; the catch below logs
            // it, and the event is still marked handled.
            try
            {
                // Check Uid
                if (long.Parse(args.Uid) != Uid)
                {
                    Logging.Impl.Error($"Kickoff Wrong Uid! current-login=>{Uid}," +
                                       $" kicking-off=>{args.Uid}, tipText=>{args.TipText}");
                    // Returning here skips the Handled assignment, so a mismatched notice keeps
                    // its prior Handled value.
                    return;
                }

                // Call logout
                LoginService.Instance.CallLoginStateChanged(new LoginContext{bLogined = false, Description = args.TipText});

                switch (args.Type)
                {
                    case 10220052:
                        OnHandleBanUser();
                        break;
                    case 10220053:
                        OnHandleUserPasswordChanging();
                        break;
                    default:
                        Logging.Impl.Error($"Unknown Kick off Type! type=>{args.Type}, " +
                                           $"tipText=>{args.TipText}, uid=>{args.Uid}");
                        break;
                }
            }
            catch (System.Exception e)
            {
                Logging.Impl.Exception($"Handle Kick off User Error! exception=>{e}, args=>{args}");
            }

            args.Handled = true;
        }

        private static void OnHandleUserPasswordChanging()
        {
        }

        private static void OnHandleBanUser()
        {
        }
    }
}
