using System.Reflection;
using System.Runtime.CompilerServices;

// SeldaNo.exe (022), the ad helper, sends back the live room's own message OpenLiveRoomSoundMsg.
[assembly: AssemblyVersion("7.5.0.0")]
[assembly: InternalsVisibleTo("SeldaNo")]
// The video player (173) registers the same message and the line switch on its bus (LivesPage/PlayerBusImpl).
[assembly: InternalsVisibleTo("Zenterix.VideoPlayer")]
[assembly: InternalsVisibleTo("Zenterix.Tests")]
