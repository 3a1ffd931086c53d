using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Zenterix.Tests")]
// The room component (148) sends the room info and game list requests of JceUtil2.cs.
[assembly: InternalsVisibleTo("NORVETOR.KaiheiComponent")]
// The watch-together component (137) sends the room info requests of JceUtil2.cs.
[assembly: InternalsVisibleTo("NORVETOR.WatchWithChattingComponent")]

[assembly: InternalsVisibleTo("Zenterix.CloudGame")]
