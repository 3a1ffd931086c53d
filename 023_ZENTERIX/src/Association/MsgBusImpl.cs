/*
 * Lazily created singleton that implements IMsgBus, holding a settable receive callback and
 * reporting which message types it registers for.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using BelvaTra.MsgBus;

namespace Zenterix.Association
{
    public class MsgBusImpl:IMsgBus
    {
        /// <summary>
        /// Lazy defaults to thread-safe initialization, so only one instance is created.
        /// </summary>
        private static Lazy<MsgBusImpl> lazyInstance = new Lazy<MsgBusImpl>(()=>new MsgBusImpl());

        public static MsgBusImpl Instance
        {
            get
            { 
                return lazyInstance.Value;
            }
        }

        public Action<string, List<byte>, IMsgBus, bool,Dictionary<string,object>> InvokeBusRecv
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a new list on each call, holding the full type name of LoginStateChangeNotcie.
        /// </summary>
        public List<string> AllRegisters()
        {
            return new List<string>()
            {
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString()
            };
        }
    }
}
