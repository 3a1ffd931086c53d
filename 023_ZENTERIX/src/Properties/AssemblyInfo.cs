using System.Runtime.CompilerServices;

// The tests reach the data pages' time-stamp helper, which is internal.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
