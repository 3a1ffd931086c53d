using System.Runtime.CompilerServices;

// SeldaNo.exe (022), the ad helper, sends back the live room's own message OpenLiveRoomSoundMsg.
[assembly: InternalsVisibleTo("SeldaNo")]
