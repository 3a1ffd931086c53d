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
    /// Where a posted message may go. The names of all generations of callers are kept; they fall
    /// in three groups: this process only, other processes only, or both.
    /// </summary>
    public enum MsgBusCrossMode
    {
        // both: this process and the cross-process sender
        None = 0,
        MsgBusCrossModeNone = None,
        Cross = None,
        Business = None,
        WpfApp = None,
        SpecificMem = None,
        CrossThread = None,
        kCrossThread = None,
        kCrossMode_PostMsg = None,
        // this process only
        Local = 1,
        TOLOCAL = Local,
        InProcOnly = Local,
        crossLocal = Local,
        eSameProcess = Local,
        enSameProcess = Local,
        // other processes only
        CrossOnly = 2,
        kCrossProcess = CrossOnly,
        CROSS_PROCESS = CrossOnly,
        SelfProcessCross = CrossOnly,
        CrossMain = CrossOnly,
        MBCM_PC2APP = CrossOnly,
        MBCM_APP2PC = CrossOnly,
    }
}
