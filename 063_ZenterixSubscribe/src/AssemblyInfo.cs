using System.Runtime.CompilerServices;

// The tests reach SubscribeViewModel.Instance(), which is internal.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
