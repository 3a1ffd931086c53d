using System.Runtime.CompilerServices;

// The settings view model, its stored settings and their file are internal; the tests use them.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
