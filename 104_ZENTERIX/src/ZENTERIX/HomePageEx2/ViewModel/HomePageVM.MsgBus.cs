using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using VelreNex.GameStation;
using Wup;

namespace Zenterix.HomePageEx2.ViewModel
{
    // The bus messages InitMsgBus registers go to their handlers in dictMsgAction by type name.
    public partial class HomePageVM : ViewModelBase
    {
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (dictMsgAction != null && dictMsgAction.TryGetValue(uri, out Action<List<byte>> action))
                    action(data);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        private void OnGameStateChanged(List<byte> data)
        {
            OnGameStateChanged_Reserve(WupHelper.ByteToResp<GameStateChanged>(data.ToArray()));
        }
    }
}
