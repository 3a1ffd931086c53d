using BelvaTra.MsgBus;
using VelreNex.Applet;
using System.Collections.Concurrent;
using Wup;
using Wup.Jce;

public partial class ApplicationImpl : NativeApplication {

}
