/*
 * Subscribes the home page to four message types by listing their type names, and forwards each
 * received message with its sender to the InvokeBusRecv delegate, if one is set. Any exception
 * thrown by that handler is swallowed.
 */
using BelvaTra.Login;
using BelvaTra.MsgBus;
using Zenterix.HomePage.ViewModel;
using System.Collections.Generic;
using Wup.Jce;
using VelreNex.SolvoVo;
using VelreNex.WelriVo;

namespace Zenterix.HomePage
{
    class MsgBusImpl : IMsgBus
    {
        #region Methods
        public override List<string> AllRegisters()
        {
            // Registration is by Type.ToString(), so each entry is the full namespace-qualified
            // name.
            return new List<string>(new string[]{typeof(LoginStateChangeNotcie).ToString(),
                typeof(UpdateSubscribeState).ToString(),
                typeof(RefreshPage).ToString(),
                typeof(ExperimentInfo).ToString()
            });
        }
        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {

            }
        }
        #endregion Methods
    }
}
