namespace LibELRILIASharp.Models;

/// <summary>
/// Codes are explicit and not sequential, so keep each number fixed when reordering members.
/// </summary>
internal enum OpCmd
{
   InvalidEvent = -1,
   AnonymousEvent = 5,
   KickOff = 102,
   LoginEvent = 1,
   Register = 9,
   SendSmsEvent = 2,
   TimeOut = 6,
   // Read by the Legacy kit only; no file names its number, so this one is assumed.
   ThirdAuthLoginBuffer = 7
}
