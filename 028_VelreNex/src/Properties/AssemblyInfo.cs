using System.Runtime.CompilerServices;

// Some of the messages this part holds are internal; the client (096), the lite frame (043), the update plug-in (041), the person plug-in (077) and the tests use them.
[assembly: InternalsVisibleTo("DaldeVio")]
[assembly: InternalsVisibleTo("DaldeVio.Legacy")]
[assembly: InternalsVisibleTo("TorbeRen.MainFrame")]
[assembly: InternalsVisibleTo("Zenterix.Update")]
[assembly: InternalsVisibleTo("Zenterix.Person")]
[assembly: InternalsVisibleTo("Zenterix.Tests")]
[assembly: InternalsVisibleTo("Zenterix.SearchPage")]
[assembly: InternalsVisibleTo("Zenterix.HomePage2")]
[assembly: InternalsVisibleTo("Zenterix.HomePage")]
[assembly: InternalsVisibleTo("Zenterix.VideoPage")]
[assembly: InternalsVisibleTo("Zenterix.VideoPlayer")]
[assembly: InternalsVisibleTo("Zenterix.HomePageEx2")]
