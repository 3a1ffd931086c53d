using ZENROLIX.Wrapper.Interface;
using System;
using Wup.Jce;

namespace Zenterix.IMEx
{
    class IMMsgBusImpl : IIMMsgBus
    {

        private MsgBusImpl BusImpl { get; set; }
        public IMMsgBusImpl(MsgBusImpl msgBusImpl)
        {
            this.BusImpl = msgBusImpl;
        }
        /// <summary>
        /// typeName must be the full name of a JceStruct in a loaded assembly, with a public
        /// parameterless constructor, otherwise nothing is posted.
        /// </summary>
        public void PostMsg(string typeName, byte[] msg)
        {
            try
            {
                // The IM names its messages by full name only, and they stand in other assemblies
                // (Zenterix.RoomProtocal, the client, ZENROLIX), which Type.GetType alone doesn't search.
                var tp = Type.GetType(typeName) ?? Array.Find(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetType(typeName) != null)?.GetType(typeName);
                var ins = (JceStruct)Activator.CreateInstance(tp);
                System.Reflection.MethodInfo method = tp.GetMethod("ReadFrom");
                // A type without a ReadFrom method is not posted.
                if (method != null)
                {
                    var stream = new JceInputStream(msg);
                    method.Invoke(ins, new object[] { stream });
                    BelvaTra.MsgBus.MsgService.PostMsg(ins);
                }
            }
            catch (Exception)
            {
            }

        }
    }


}
