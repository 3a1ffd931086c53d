using System.Runtime.CompilerServices;

// The tests start the pipe client as App_Startup does (MediaPlayerMmfClient.Start is internal).
[assembly: InternalsVisibleTo("Zenterix.Tests")]
