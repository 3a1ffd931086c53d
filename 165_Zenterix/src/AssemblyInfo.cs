using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Zenterix.Tests")]
