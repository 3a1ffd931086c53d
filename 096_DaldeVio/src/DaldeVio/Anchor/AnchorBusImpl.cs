/*
 * Exposes one shared message-bus endpoint that declares a single subscribed URI and hands every
 * received message to the callback stored in InvokeBusRecv.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Login;
using BelvaTra.MsgBus;


namespace DaldeVio.Anchor
{
    public class AnchorBusImpl : IMsgBus
    {
        #region singleton

        /// <summary>
        /// Lazy creates the single instance on the first read of Instance, and only once even under
        /// concurrent access.
        /// </summary>
        private static Lazy<AnchorBusImpl> lazyInstance = new Lazy<AnchorBusImpl>(() => { return new AnchorBusImpl(); });
        public static AnchorBusImpl Instance => lazyInstance.Value;

        #endregion

        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            return new List<string>
            {
                typeof(LoginStateChangeNotcie).ToString(),
            };
        }


        public void BusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false,
            Dictionary<string, object> objMap = null)
        {
            // Exceptions from the callback are caught and dropped, so they never reach the sender.
            try
            {
                InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch
            {
            }
        }
    }
}
