using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Zenterix.Tests")]
[assembly: InternalsVisibleTo("Zenterix.RoomExtra")]
[assembly: InternalsVisibleTo("Zenterix.WatchContainer")]

