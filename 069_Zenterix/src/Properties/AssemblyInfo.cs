using System.Runtime.CompilerServices;

// The host watch (HostProcessMonitor, internal) is tested without the app.
[assembly: InternalsVisibleTo("Zenterix.Tests")]
