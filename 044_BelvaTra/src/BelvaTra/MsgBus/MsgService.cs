using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelvaTra.Log;
using Wup;
using Wup.Jce;

namespace BelvaTra.MsgBus
{
    /// <summary>
    /// The process's message bus. A message goes, as JCE bytes under its full type name, to every
    /// registered module that lists that name in AllRegisters, except its sender; and, where the
    /// mode says so, to the cross-process sender set by RegisterCrossSend.
    /// </summary>
    public static class MsgService
    {
        private static readonly List<IMsgBus> _buses = new List<IMsgBus>();
        // Each module's AllRegisters, asked once when it joins: some modules append to their list on every call.
        private static readonly Dictionary<IMsgBus, List<string>> _registers = new Dictionary<IMsgBus, List<string>>();
        private static Action<string, List<byte>> _crossSend;

        public static void Register(IMsgBus bus)
        {
            if (bus == null)
                return;
            lock (_buses)
            {
                if (!_buses.Contains(bus))
                    _buses.Add(bus);
                _registers[bus] = Call(bus, "AllRegisters", Type.EmptyTypes) as List<string>;
            }
        }

        public static void UnRegister(IMsgBus bus)
        {
            lock (_buses)
            {
                _buses.Remove(bus);
                _registers.Remove(bus);
            }
        }

        /// <summary>The modules on the bus now.</summary>
        internal static IMsgBus[] Buses()
        {
            lock (_buses)
            {
                return _buses.ToArray();
            }
        }

        public static void RegisterCrossSend(Action<string, List<byte>> crossSend)
        {
            _crossSend = crossSend;
        }

        public static void PostMsg(JceStruct msg, MsgBusCrossMode mode = MsgBusCrossMode.None, Dictionary<string, object> objMap = null, IMsgBus sender = null)
        {
            if (msg == null)
                return;
            try
            {
                string uri = msg.GetType().ToString();
                List<byte> data = WupHelper.RespToBytes(msg).ToList();
                // MsgBusCrossMode lists its modes group by group, in this order.
                bool bLocal = mode < MsgBusCrossMode.CrossOnly;
                bool bCross = mode < MsgBusCrossMode.Local || mode >= MsgBusCrossMode.CrossOnly;
                if (mode == MsgBusCrossMode.CrossThread || mode == MsgBusCrossMode.kCrossThread)
                    Task.Run(() => Dispatch(uri, data, msg, sender, false, objMap));
                else if (bLocal)
                    Dispatch(uri, data, msg, sender, false, objMap);
                if (bCross)
                    _crossSend?.Invoke(uri, data);
            }
            catch (Exception ex)
            {
                LogUtils.Error("MsgBus", "PostMsg " + msg.GetType() + " error: " + ex);
            }
        }

        /// <summary>
        /// A message that came from another process; it is delivered here only.
        /// </summary>
        public static void CrossRecv(string uri, List<byte> data)
        {
            Dispatch(uri, data, null, null, true, null);
        }

        private static void Dispatch(string uri, List<byte> data, JceStruct msg, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            KeyValuePair<IMsgBus, List<string>>[] buses;
            lock (_buses)
            {
                buses = _buses.Select(b => new KeyValuePair<IMsgBus, List<string>>(b, _registers.TryGetValue(b, out var r) ? r : null)).ToArray();
            }

            foreach (var (bus, registers) in buses)
            {
                if (ReferenceEquals(bus, sender))
                    continue;
                try
                {
                    if (registers == null || !registers.Contains(uri))
                        continue;
                    var newRecv = bus.GetType().GetProperty("InvokeBusRecv", typeof(Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>>));
                    if (bus.GetType().GetMethod("BusRecv", _newRecvArgs) != null)
                        Call(bus, "BusRecv", _newRecvArgs, uri, data, sender, bcross, objMap);
                    else if (newRecv != null)
                        (newRecv.GetValue(bus) as Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>>)?.Invoke(uri, data, sender, bcross, objMap);
                    else
                        bus.BusRecv(msg ?? Decode(uri, data), sender);
                }
                catch (Exception ex)
                {
                    LogUtils.Error("MsgBus", "deliver " + uri + " error: " + ex);
                }
            }
        }

        private static readonly Type[] _newRecvArgs = { typeof(string), typeof(List<byte>), typeof(IMsgBus), typeof(bool), typeof(Dictionary<string, object>) };

        /// <summary>Calls the module's own method, also when it hides the base one.</summary>
        private static object Call(IMsgBus bus, string name, Type[] types, params object[] args)
        {
            var method = bus.GetType().GetMethod(name, types);
            try
            {
                return method.Invoke(bus, args);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw ex.InnerException ?? ex;
            }
        }

        /// <summary>A message from another process, rebuilt from its type name for older modules.</summary>
        private static JceStruct Decode(string uri, List<byte> data)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = asm.GetType(uri);
                if (type != null && typeof(JceStruct).IsAssignableFrom(type))
                {
                    var jce = (JceStruct)Activator.CreateInstance(type);
                    WupHelper.ReadJceStruct(jce, data);
                    return jce;
                }
            }
            return null;
        }
    }
}
