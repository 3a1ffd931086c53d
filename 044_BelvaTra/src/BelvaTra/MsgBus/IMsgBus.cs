using System;
using System.Collections.Generic;
using Wup.Jce;

namespace BelvaTra.MsgBus
{
    /// <summary>
    /// A module's end of the bus: the full type names it listens for, and where messages arrive.
    /// Two generations of modules derive from it. Older ones override AllRegisters and
    /// BusRecv(JceStruct, IMsgBus) and get the decoded message through this InvokeBusRecv. Newer
    /// ones declare their own AllRegisters, InvokeBusRecv (uri, JCE bytes, sender, cross, objMap)
    /// and maybe BusRecv(string, List&lt;byte&gt;, ...) hiding these; MsgService finds those on the
    /// module's own type.
    /// </summary>
    public abstract class IMsgBus
    {
        public Action<JceStruct, IMsgBus> InvokeBusRecv { get; set; }

        public virtual List<string> AllRegisters()
        {
            return new List<string>();
        }

        public virtual void BusRecv(JceStruct jce, IMsgBus sender)
        {
            InvokeBusRecv?.Invoke(jce, sender);
        }

        /// <summary>Joins the bus: from now on this module gets the messages its AllRegisters names.</summary>
        public void RegiserMsg()
        {
            MsgService.Register(this);
        }

        /// <summary>Posts a message on the bus as this module, which does not get it back.</summary>
        public void PostMsg(JceStruct msg, MsgBusCrossMode mode = MsgBusCrossMode.None)
        {
            MsgService.PostMsg(msg, mode, null, this);
        }
    }

    /// <summary>
    /// Where a posted message may go. Each name the callers use is its own mode; MsgService
    /// routes them in four ways: this process and other processes, this process only, this
    /// process on a pool thread, other processes only.
    /// </summary>
    public enum MsgBusCrossMode
    {
        // this process and other processes
        None = 0,
        MsgBusCrossModeNone,
        Cross,
        Business,
        WpfApp,
        SpecificMem,
        SelfProcessCross,
        // this process only
        Local,
        TOLOCAL,
        InProcOnly,
        crossLocal,
        eSameProcess,
        enSameProcess,
        kCrossMode_PostMsg,
        // this process, handed to a pool thread so the poster does not wait
        CrossThread,
        kCrossThread,
        // other processes only
        CrossOnly,
        kCrossProcess,
        CROSS_PROCESS,
        CrossMain,
        MBCM_PC2APP,
        MBCM_APP2PC,
    }
}
