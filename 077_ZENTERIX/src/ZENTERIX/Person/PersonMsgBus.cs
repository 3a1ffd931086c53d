using BelvaTra.Login;
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using VelreNex.WelriVo;
using Wup.Jce;
using Zenterix.Person.Module.Title;
using Zenterix.Person.ViewModel;

namespace Zenterix.Person
{
    /// <summary>
    /// The person module's place on the message bus: login changes, entered rooms and the safe-verify request.
    /// </summary>
    class PersonMsgBus : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            return new List<string>
            {
                typeof(LoginStateNotice).ToString(),
                typeof(BeginLiving).ToString(),
                typeof(UserSafeVerify).ToString(),
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (jce is LoginStateNotice)
                {
                    PersonVM.Instance.OnLoginStateChange();
                    TitleVM.Instance.HandleLoginStateChange();
                }
                else if (jce is BeginLiving beginLiving)
                {
                    PersonVM.Instance.InsertWatchHistoryWhenEnterRoom(beginLiving);
                }
                else if (jce is UserSafeVerify verify)
                {
                    TitleVM.Instance.OnShowUserSafeVerifyWnd(verify.bShow, verify.lTopWnd);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
