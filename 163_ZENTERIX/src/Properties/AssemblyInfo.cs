using System.Runtime.CompilerServices;

// The Voco messages this part holds are internal; the Voco agent (131) and the tests send and read them too.
[assembly: InternalsVisibleTo("BelvaTra.VocoAgent")]
[assembly: InternalsVisibleTo("Zenterix.Tests")]
