using BelvaTra.MsgBus;
using BelvaTra.PublicAPI;
using BelvaTra.Tools;
using VelreNex.Applet;
using System.Collections.Concurrent;
using Wup;
using Wup.Jce;
using BelvaTra.Pipe.Pack;
using System.IO.Pipes;

public partial class NativeApplication {
}
