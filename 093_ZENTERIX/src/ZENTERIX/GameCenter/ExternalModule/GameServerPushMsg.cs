using System;
using SharedGameProtocal;
using Wup.Jce;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// A message the game server pushes unasked (ResponseCommandType.EventCallBack). The code gives
    /// no tags: numbered from 0.
    /// </summary>
    public class GameServerPushMsg : JceStruct
    {
        public PushMsgType MsgType { get; set; }

        public byte[] Data { get; set; } = Array.Empty<byte>();

        public override void WriteTo(JceOutputStream output)
        {
            output.Write((int)MsgType, 0);
            output.Write(Data, 1);
        }

        public override void ReadFrom(JceInputStream input)
        {
            MsgType = (PushMsgType)input.Read((int)MsgType, 0, false);
            Data = input.Read(Data, 1, false);
        }
    }
}
