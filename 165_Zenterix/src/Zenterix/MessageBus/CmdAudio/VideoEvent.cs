/*
 * Two EventArgs carriers whose module type defaults to NomalTypeVideo; the first also carries an
 * init flag, app id and an UpdateWndEvent.
 */
using System;

namespace Zenterix.MessageBus.CmdAudio
{
    public class InitVideoEvent : EventArgs
    {
        public bool bInit { get; set; }
        /// <summary>
        /// Same default of 66 as the audio init payload.
        /// </summary>
        public int appid { get; set; } = 66;
        public ModuleType iType { get; set; } = ModuleType.NomalTypeVideo;
        public UpdateWndEvent wndEvent { get; set; }
    }

    public class UnInitVideoEvent : EventArgs
    {
        public ModuleType iType {
            get;
            set;
        } = ModuleType.NomalTypeVideo;
    }
}
