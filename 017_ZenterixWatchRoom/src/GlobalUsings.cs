// UserRoomRoleInfo.ActShowBarrageAgainstWindow is an extension member of 085.
global using Zenterix.RoomInteractive;
