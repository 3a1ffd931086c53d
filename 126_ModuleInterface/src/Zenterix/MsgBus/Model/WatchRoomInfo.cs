using System;
using System.IO;
using System.Windows;
using BelvaTra;
using BelvaTra.Log;
using Newtonsoft.Json;
using Zenterix.MsgBus.UPBusiness;

namespace Zenterix.MsgBus.Model
{
    /// <summary>
    /// The mini window's place and size (device-independent units) and whether it stays on top;
    /// a negative place means none was saved yet.
    /// </summary>
    public class MiniWinSetting
    {
        public double defaultLeft { get; set; } = -1;
        public double defaultTop { get; set; } = -1;
        public double defaultWidth { get; set; } = 480;
        public double defaultHeight { get; set; } = 270;
        public int iTopMost { get; set; }
    }

    public class UserRoomRoleInfo
    {
        public bool bIsRoomManager { get; set; }
        public Action<BarrageTipNotice> ActShowBarrageAgainstWindow { get; set; }
    }

    /// <summary>
    /// The live room's shared state that the room's modules hand each other through
    /// CenterInfo.Instance.WatchRoomInfo.
    /// </summary>
    public class WatchRoomInfo
    {
        private MiniWinSetting _miniWinSetting;

        public UserRoomRoleInfo UserRoomRole { get; } = new UserRoomRoleInfo();

        public Action<int> actMiniWindowTopMostStateChange { get; set; }
        public Action actExitMiniWindow { get; set; }
        public Action<Point> ToolWinRightClick { get; set; }

        private static string MiniWinSettingPath
        {
            get { return FXService.Instance.AppConfigPath + "MiniWinSetting.json"; }
        }

        /// <summary>
        /// The setting read from the config folder on first use; changes to it stay in memory
        /// until SaveMiniWinSetting.
        /// </summary>
        public MiniWinSetting GetMiniWinSetting()
        {
            if (_miniWinSetting == null)
            {
                try
                {
                    if (File.Exists(MiniWinSettingPath))
                    {
                        _miniWinSetting = JsonConvert.DeserializeObject<MiniWinSetting>(File.ReadAllText(MiniWinSettingPath));
                    }
                }
                catch (Exception ex)
                {
                    Logging.Impl.Error("read mini window setting failed: " + ex.Message);
                }
                _miniWinSetting = _miniWinSetting ?? new MiniWinSetting();
            }
            return _miniWinSetting;
        }

        public void SaveMiniWinSetting()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(MiniWinSettingPath));
                File.WriteAllText(MiniWinSettingPath, JsonConvert.SerializeObject(GetMiniWinSetting()));
            }
            catch (Exception ex)
            {
                Logging.Impl.Error("save mini window setting failed: " + ex.Message);
            }
        }
    }
}

namespace Zenterix.MsgBus
{
    /// <summary>
    /// CenterInfo.Instance.WatchRoomInfo: 165's CenterInfo cannot hold it, since the room state
    /// names this assembly's bus messages (BarrageTipNotice) and 165 does not see them.
    /// </summary>
    public static class CenterInfoWatchRoom
    {
        private static readonly Model.WatchRoomInfo _watchRoomInfo = new Model.WatchRoomInfo();

        extension(global::MsgBus.CenterInfo info)
        {
            public Model.WatchRoomInfo WatchRoomInfo
            {
                get { return _watchRoomInfo; }
            }
        }
    }
}
