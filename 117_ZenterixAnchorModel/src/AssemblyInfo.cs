using System.Runtime.CompilerServices;

// The tests build the presenter's internal pipe structs.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
