namespace Zenterix.PropModule.SocketMsgProcess { internal static class _Placeholder { } }
