// The room's base notice stands in 118's file under the cloud game's namespace; the room code names it here.
global using AudioRoomBaseNotice = Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
