[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Zenterix.Tests")]
