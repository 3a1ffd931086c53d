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
        /// typeName must resolve through Type.GetType to a JceStruct with a public parameterless
        /// constructor, otherwise nothing is posted.
        /// </summary>
        public void PostMsg(string typeName, byte[] msg)
        {
            try
            {
                var tp = Type.GetType(typeName);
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
