using System;
using System.Collections.Generic;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;

namespace Zenterix.ExtraBoxs.Module.TVView.ViewModel
{
    /// <summary>
    /// The on-TV panel's view model; here only the room it runs in, which the plug-in's SetBusData
    /// hands it (the TV windows that would read more of it are out of the build).
    /// </summary>
    public partial class TVViewModel : ViewModelBase
    {
        private static TVViewModel _instance;
        public static TVViewModel Instance()
        {
            if (_instance == null)
            {
                _instance = new TVViewModel();
            }
            return _instance;
        }

        public long lRoomPid { get; set; }
        public long lPid { get; set; }
        public int iRoomGameId { get; set; }

        internal void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (!cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    return;
                }
                BeginLiving living = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                if (living == null)
                {
                    return;
                }
                lRoomPid = living.bEnter ? living.lPid : 0;
                lPid = lRoomPid;
                iRoomGameId = living.bEnter ? living.iGameId : 0;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
