using System;
using System.Windows;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.PlayerModel.VideoFunc;

namespace Zenterix.MsgBus.Model.WatchRoom
{
    /// <summary>
    /// The "model" generation's state of the watched room, shared by the player and the room's
    /// tool bar through CenterInfo.Instance.WatchRoomInfo.
    /// </summary>
    public partial class WatchRoomInfo
    {
        private readonly global::MsgBus.CenterInfo _info;
        private readonly MiniWinSetting _miniWinSetting = MiniWinSetting.Load();

        internal WatchRoomInfo(global::MsgBus.CenterInfo info)
        {
            _info = info;
        }

        public Action actExitMiniWindow { get; set; }

        public Action<int> actMiniWindowTopMostStateChange { get; set; }

        public bool bShowPropertyBar { get; set; }

        public Action ActEffectFilterChange { get; set; }

        public Action<Point> ToolWinRightClick { get; set; }

        public UserRoomRoleInfo UserRoomRole { get; } = new UserRoomRoleInfo();

        // The keyword list both generations filter the room's barrage with.
        public BulletScreenFilterKeywords BulletScreenFilterKeywords
        {
            get { return BulletScreenFilterKeywords.Instance(); }
        }

        /// <summary>Set by the fans badge module, which knows the user's badge in this room.</summary>
        public Func<LocalBadgeInfo> FunGetBadgeInfo { get; set; }

        /// <summary>The user's badge in this room; empty while no badge module answers.</summary>
        public LocalBadgeInfo GetLocalBadgeInfo()
        {
            return FunGetBadgeInfo?.Invoke() ?? new LocalBadgeInfo();
        }

        public MiniWinSetting GetMiniWinSetting()
        {
            return _miniWinSetting;
        }

        /// <summary>The mini window's place, size and top-most state, kept for the next run (on the app's exit).</summary>
        public void SaveMiniWinSetting()
        {
            _miniWinSetting.Save();
        }

        /// <summary>
        /// The filters are CenterInfo's own, so a change made by either generation is seen here.
        /// </summary>
        public EffectFilterSetting GetFilterSetting()
        {
            return System.Threading.LazyInitializer.EnsureInitialized(ref _filterSetting, () => new EffectFilterSetting
            {
                FilterVideoEffect = _info.bFilterVideoEffect,
                FilterVideoTV = _info.bFilterVideoTV,
            });
        }
    }

    /// <summary>The user's fans badge in the watched room.</summary>
    public partial class LocalBadgeInfo
    {
        public bool bIsSuperFan { get; set; }

        /// <summary>Unix seconds.</summary>
        public long lSuperFanExpiredTime { get; set; }
    }

    public partial class UserRoomRoleInfo
    {
        /// <summary>
        /// Asks the room manager on the bus (IsUserCanSpeakReq); with no one to answer, speaking is
        /// refused, as the older generation's player does.
        /// </summary>
        public bool IsUserCanSpeak()
        {
            bool bCanSpeak = false;
            var req = new Zenterix.MessageBus.CmdRoomMgr.IsUserCanSpeakReq();
            req.act = args => bCanSpeak = args.bCanSpeak;
            Zenterix.MessageBus.CommImpl.Impl.Request(req);
            return bCanSpeak;
        }
    }

    /// <summary>
    /// Whether the stream quality choice is shown in the player's tool bar.
    /// </summary>
    public class RoomLayoutSetting
    {
        public static readonly RoomLayoutSetting Instance = new RoomLayoutSetting();

        public bool bShowStreamQualityCfgLayout { get; set; } = true;
    }
}
