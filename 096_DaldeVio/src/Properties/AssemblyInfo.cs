using System.Runtime.CompilerServices;

// The page messages built from 028's files are internal; the lite frame (043) and the routing test send them.
[assembly: InternalsVisibleTo("TorbeRen.MainFrame")]
[assembly: InternalsVisibleTo("Zenterix.Person")]
[assembly: InternalsVisibleTo("Zenterix.Tests")]
// The live room process (107) speaks the watch pipe's internal cross messages (CrossReady, CrossWelrito, …).
[assembly: InternalsVisibleTo("SolteRen")]
