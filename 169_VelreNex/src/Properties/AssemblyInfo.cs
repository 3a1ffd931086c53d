using System.Runtime.CompilerServices;

// The recharge view model (internal) is tested without its windows.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
