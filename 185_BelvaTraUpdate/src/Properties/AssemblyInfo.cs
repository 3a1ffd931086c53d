using System.Runtime.CompilerServices;

// The update steps and records are internal; the tests reach them directly.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
