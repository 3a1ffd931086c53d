using System;
using SharedGameProtocal;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// A request sent to the game server pipe, kept until the answer with its id arrives.
    /// </summary>
    internal class IpcReq
    {
        public IpcReq(GameServerRequestCommand command, Action<GameServerResponseCommand> callback)
        {
            Command = command;
            Callback = callback;
        }

        public GameServerRequestCommand Command { get; }
        public Action<GameServerResponseCommand> Callback { get; }
    }
}
