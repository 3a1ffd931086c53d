// Types of 028 and 157 that this part names, both referenced under an alias (see the project file).
extern alias externalproxy;
extern alias homepage2;
global using DataArgs = externalproxy::FXPipeWrapper.IO.DataArgs;
global using SecDownloadRsp = externalproxy::VelreNex.NORRORIA.SecPack.SecDownloadRsp;
global using PrivateMessageReq = externalproxy::VelreNex.NORRORIA.SecPack.PrivateMessageReq;
global using PrimaryProtocol = externalproxy::VelreNex.NORRORIA.PrimaryProtocol;
global using ProcessStartParam = homepage2::VelreNex.AudioRoom.ProcessStartParam;
// The room notice stands in 118's file under the cloud game's namespace (088 builds it); the room code names it bare.
global using AudioRoomBaseNotice = Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
