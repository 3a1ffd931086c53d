using System;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.MsgBus.Model.WatchRoom;

namespace Zenterix.RoomInteractive
{
    /// <summary>
    /// The viewer's roles typed with the protocol's enums, which the bus library (165) below the
    /// protocol parts keeps as numbers.
    /// </summary>
    public static class UserRoomRoleExtensions
    {
        private static Action<BarrageTipNotice> _actShowBarrageAgainstWindow;

        extension(UserRoomRoleInfo info)
        {
            public ZENTERIX.EAuditorUserType UserRole
            {
                get { return (ZENTERIX.EAuditorUserType)info.iUserRole; }
                set { info.iUserRole = (int)value; }
            }

            public ZENTERIX.EGuildPos UserGuildRole
            {
                get { return (ZENTERIX.EGuildPos)info.iUserGuildRole; }
                set { info.iUserGuildRole = (int)value; }
            }

            /// <summary>Opens the tool bar's barrage warning window for a tip; one room is watched at a time.</summary>
            public Action<BarrageTipNotice> ActShowBarrageAgainstWindow
            {
                get { return _actShowBarrageAgainstWindow; }
                set { _actShowBarrageAgainstWindow = value; }
            }
        }
    }
}
