/*
 * Implements IMsgBus with a settable receive delegate and a public list of registered names.
 */
using System.Collections.Generic;

using System;

using BelvaTra;
using BelvaTra.Net;
using BelvaTra.MsgBus;
using BelvaTra.Scheduler;
using Wup;
using Wup.Jce;

namespace Zenterix.AngleLive
{
    public class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool,
            Dictionary<string, object>> InvokeBusRecv { get; set; } = null;

        /// <summary>
        /// Returns the vRegisters list itself, so caller changes alter it.
        /// </summary>
        public List<string> AllRegisters()
        {
            return vRegisters;
        }
        public List<string> vRegisters = new List<string>();
    }
}
