using System.Collections.Generic;
using BelvaTra.MsgBus;
using Wup.Jce;
using Zenterix.MainFrame.Module.Anchor;
using Zenterix.MainFrame.Module.VideoMgr;

namespace Zenterix.MainFrame
{
    /// <summary>
    /// The frame's bus end for the plug-ins it hosts: entering the anchor mode goes to the anchor
    /// page (AnchorVM), the video manager request of the person popup to the video manager.
    /// </summary>
    internal class MainFrameBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            return new List<string>
            {
                typeof(VelreNex.SolvoVo.EnterAnchor).ToString(),
                typeof(VelreNex.SolvoVo.ShowViewMgr).ToString(),
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.EnterAnchor).ToString())
            {
                AnchorVM.Instance.SetJceData(jce);
            }
            else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.ShowViewMgr).ToString())
            {
                VideoMgrVM.Instance.SetJceData(jce);
            }
        }
    }
}
