/*
 * Message bus endpoint for the Voco module. It declares which message types it accepts and
 * forwards each received message to the InvokeBusRecv delegate, which VocoProxy points at its
 * dispatcher.
 */
using BelvaTra.MsgBus;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using VelreNex.Voco;
using Wup.Jce;
using BelvaTra.VocoAgent.ViewModel;
using System.Collections.Generic;
using System.Windows;

namespace BelvaTra.VocoAgent
{
    class VocoBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            // Types are registered by full type name, the same string form VocoProxy compares when
            // it dispatches.
            return new List<string>()
            {
                typeof(SecDownloadRsp).ToString(),
                typeof(EnterVocoByUid).ToString(),
                typeof(EnterVocoByRoomId).ToString(),
                typeof(RefreshPage).ToString(),
                typeof(ShowVocoEntry).ToString(),
                typeof(VelreNex.NORRORIA.Voco.DownloadVocoRsp).ToString()
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                // Exceptions from the handler are swallowed, and nothing happens if no delegate is
                // set.
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
