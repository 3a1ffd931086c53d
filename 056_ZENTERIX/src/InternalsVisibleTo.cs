using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Zenterix.Tests")]
[assembly: InternalsVisibleTo("SynoTec")]
