using System.Runtime.CompilerServices;

// 157 (Zenterix.HomePage2) runs its player process through the pipe servers this part compiles.
[assembly: InternalsVisibleTo("Zenterix.HomePage2")]
// 178 (Zenterix.WatchFrame) runs its player process through them too.
[assembly: InternalsVisibleTo("Zenterix.WatchFrame")]
// 175 (Zenterix.ViewFrame.HomePageEx) builds its stream lines with this part's StreamFunc.
[assembly: InternalsVisibleTo("Zenterix.ViewFrame.HomePageEx")]
// SynoTec.exe (004) reads the applet pipe's company notice.
[assembly: InternalsVisibleTo("SynoTec")]
// The tests run ElmeRex.exe against the same pipe servers.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
