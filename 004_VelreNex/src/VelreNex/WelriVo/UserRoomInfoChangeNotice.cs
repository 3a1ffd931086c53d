/*
 * Reports the current user's room roles and two guild switches as five flags, JCE tags 0 to 4 in
 * declaration order.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class UserRoomInfoChangeNotice : JceStruct
    {
        /// <summary>
        /// 当前用户是否为房管，包括普通房管&&超级房管
        /// </summary>
        public bool bIsRoomManager { get; set; }

        /// <summary>
        /// 当前用户是否为本房间普通房管
        /// </summary>
        public bool bIsNormalRoomManager { get; set; }

        /// <summary>
        /// 当前用户是否为本房间超级房管
        /// </summary>
        public bool bIsSuperManager { get; set; }

        /// <summary>
        /// 公会权限开关是否开启
        /// </summary>
        public bool bIsGuildRoleEnableManager { get; set; }

        /// <summary>
        /// 公会长是否可以调度房管权限
        /// </summary>
        public bool bIsGuildRoleCanOperateGuildVip { get; set; }

        /// <summary>
        /// Each flag is read separately, and bIsRoomManager is not derived from the normal and
        /// super manager flags, so all three arrive exactly as sent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            bIsRoomManager = _is.Read(bIsRoomManager, 0, false);
            bIsNormalRoomManager = _is.Read(bIsNormalRoomManager, 1, false);
            bIsSuperManager = _is.Read(bIsSuperManager, 2, false);
            bIsGuildRoleEnableManager = _is.Read(bIsGuildRoleEnableManager, 3, false);
            bIsGuildRoleCanOperateGuildVip = _is.Read(bIsGuildRoleCanOperateGuildVip, 4, false);
        }

        /// <summary>
        /// Each of the five flags is written under its own tag on every call, whatever its value.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsRoomManager, 0);
            _os.Write(bIsNormalRoomManager, 1);
            _os.Write(bIsSuperManager, 2);
            _os.Write(bIsGuildRoleEnableManager, 3);
            _os.Write(bIsGuildRoleCanOperateGuildVip, 4);
        }
    }
}
