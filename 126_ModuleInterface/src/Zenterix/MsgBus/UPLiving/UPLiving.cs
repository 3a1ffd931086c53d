using System.Collections.Generic;

namespace Zenterix.MsgBus.UPLiving
{
    /// <summary>
    /// Tells a room module to enter (bEnter) or leave the live room; objLivingInfo is the room's
    /// living info, cast by the module.
    /// </summary>
    public class InvokeChat
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeExtra
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeInformation
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeRoomTemplateInit
    {
        public bool bEnter { get; set; }
        public object objLivingInfo { get; set; }
    }

    public class InvokeLiveRegist
    {
        public bool bEnter { get; set; }
    }

    public class InvokeAnchorToJiaoYou
    {
        public bool bEnter { get; set; }
        /// <summary>The Jce bytes of the GetLivingInfoRsp (117's ProcessManager builds them).</summary>
        public List<byte> objLivingInfo { get; set; }
        public Dictionary<string, object> externObj { get; set; }
    }
}
