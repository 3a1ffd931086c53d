using BelvaTra.MsgBus;
using BelvaTra.Tools;
using VelreNex.Applet;
using System.Collections.Concurrent;
using Wup;
using Wup.Jce;
using System.IO.Pipes;

public partial class NativeApplication {
}
