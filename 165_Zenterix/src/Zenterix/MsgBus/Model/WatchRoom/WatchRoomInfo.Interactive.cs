using System;
using Zenterix.MessageBus.CmdSetting;

namespace Zenterix.MsgBus.Model
{
    /// <summary>
    /// The room's effect and message filters, one object shared by the chat pane's filter menu
    /// (085) and its readers.
    /// </summary>
    public class EffectFilterSetting : FilterOptionNotice
    {
    }
}

namespace Zenterix.MsgBus.Model.WatchRoom
{
    public partial class WatchRoomInfo
    {
        private EffectFilterSetting _filterSetting;

        /// <summary>
        /// Called when the app exits: the video filters go back into CenterInfo, which the older
        /// generation reads; the others live in the shared object.
        /// </summary>
        public void SaveEffectFilterSetting()
        {
            var setting = GetFilterSetting();
            _info.bFilterVideoEffect = setting.FilterVideoEffect;
            _info.bFilterVideoTV = setting.FilterVideoTV;
        }
    }

    public partial class LocalBadgeInfo
    {
        public bool bOpenFansBadge { get; set; }

        public long lCurBadgeId { get; set; }

        public bool bHaveBadgeOfAnchor { get; set; }

        public int iBadgeLevel { get; set; }

        public bool bVFan { get; set; }

        public string sBadgeName { get; set; } = "";

        public bool bAnchorOpenSuperFansBadge { get; set; }
    }

    /// <summary>
    /// The viewer's roles in the room, set by the chat pane's tool bar (085) when the room manager
    /// answers. The auditor and guild roles are kept as numbers: their enums stand in the protocol
    /// parts above this library.
    /// </summary>
    public partial class UserRoomRoleInfo
    {
        public int iUserRole { get; set; }

        public int iUserGuildRole { get; set; }

        public long GuildId { get; set; }

        public bool bIsRoomManager { get; set; }

        public bool bIsNormalRoomManager { get; set; }

        public bool bIsSuperManager { get; set; }

        public bool bIsGuildRoleEnableManager { get; set; }

        public bool bIsGuildRoleCanOperateRoomMrg { get; set; }

        public bool bInShowUidWhiteList { get; set; }

        public Action ActUserRoleStateChange { get; set; }

        public Action<string> ActRoomMgrNotice { get; set; }

        public Action ActCheckShowForbidTips { get; set; }
    }
}
