using System.Runtime.CompilerServices;

// The tests reach the internal history records and their file.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
