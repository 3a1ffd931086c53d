using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PeldaVo.Base.Communicate
{
    /// <summary>
    /// Calls between the room process's modules by module and interface name: a module registers a
    /// handler, another invokes it and gets the handler's code and result.
    /// </summary>
    public sealed class InterfaceService
    {
        private static readonly Lazy<InterfaceService> _instance = new Lazy<InterfaceService>(() => new InterfaceService());
        public static InterfaceService Instance => _instance.Value;

        private readonly ConcurrentDictionary<string, Func<List<object>, KeyValuePair<EInterfaceErrorCode, object>>> interfaces_ =
            new ConcurrentDictionary<string, Func<List<object>, KeyValuePair<EInterfaceErrorCode, object>>>();

        public void RegisterInterface(string sModule, string sInterface, Func<List<object>, KeyValuePair<EInterfaceErrorCode, object>> handler)
        {
            interfaces_[sModule + "." + sInterface] = handler;
        }

        /// <summary>
        /// An interface nobody registered answers ERROR_INTERFACE_NOT_FOUND; a handler that throws, ERROR_UNKNOWN.
        /// </summary>
        public void InvokeInterface(string sModule, string sInterface, List<object> args, Action<EInterfaceErrorCode, object> callback)
        {
            if (!interfaces_.TryGetValue(sModule + "." + sInterface, out var handler))
            {
                callback?.Invoke(EInterfaceErrorCode.ERROR_INTERFACE_NOT_FOUND, null);
                return;
            }

            KeyValuePair<EInterfaceErrorCode, object> ret;
            try
            {
                ret = handler(args ?? new List<object>());
            }
            catch (Exception)
            {
                ret = new KeyValuePair<EInterfaceErrorCode, object>(EInterfaceErrorCode.ERROR_UNKNOWN, null);
            }
            callback?.Invoke(ret.Key, ret.Value);
        }
    }
}
