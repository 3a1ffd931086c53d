/*
 * Player toolbar settings stored through the Jce settings base class. The constructor sets the
 * inherited ModuleName, ConfigName and SettingName values. WriteTo writes each field under a fixed
 * numeric tag from 0 to 8, and ReadFrom reads them back under the same tags. Because the tags
 * identify the fields in stored data, renumbering or reusing a tag would make existing saved
 * settings load into the wrong fields.
 */
using System.Windows;
using BelvaTra.LocalStorage;
using System.Windows.Threading;
using Zenterix.MsgBus;

namespace Zenterix.PlayerModel.Setting
{
    class VideoPlayerSetting : BelvaTra.LocalStorage.Settings.JceSettingStruct
    {
        public int             videoVolume = 100;
        public int             oldvideoVolume;         
        public int             iVideoQualitySetting;
        
        /// <summary>
        /// Defaults to -1 rather than 0, and ReadFrom keeps this value when tag 3 is absent.
        /// </summary>
        public int             iUserBitRate = -1;
        public int             iBarrageVisible;
        public int             iBarrageViewMode;
        public int             iBarrageTransparentMode;
        public int             iFontSizeMode;
        /// <summary>
        /// Defaults to 1; the other int fields without an initializer default to 0.
        /// </summary>
        public int iIsUseHardDecode = 1;

        public VideoPlayerSetting()
        {
            ModuleName = "WatchRoom";
            ConfigName = "Toolbar";
            SettingName = "VideoPlayerSetting";
        }

        /// <summary>
        /// Tag order must stay in step with ReadFrom. A new field needs a new unused tag, such as
        /// 9, in both methods.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(videoVolume, 0);
            _os.Write(oldvideoVolume, 1);
            _os.Write(iVideoQualitySetting, 2);
            _os.Write(iUserBitRate, 3);
            _os.Write(iBarrageVisible, 4);
            _os.Write(iBarrageViewMode, 5);
            _os.Write(iBarrageTransparentMode, 6);
            _os.Write(iFontSizeMode, 7);
            _os.Write(iIsUseHardDecode, 8);
        }

        /// <summary>
        /// Each Read passes the field's current value as the fallback and false as the required
        /// flag. A tag missing from older stored data therefore leaves the field at its
        /// initializer. For example, data without tag 8 keeps iIsUseHardDecode at 1.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            videoVolume = _is.Read(videoVolume, 0, false);
            oldvideoVolume = _is.Read(oldvideoVolume, 1, false);
            iVideoQualitySetting = _is.Read(iVideoQualitySetting, 2, false);
            iUserBitRate = _is.Read(iUserBitRate, 3, false);
            iBarrageVisible = _is.Read(iBarrageVisible, 4, false);
            iBarrageViewMode = _is.Read(iBarrageViewMode, 5, false);
            iBarrageTransparentMode = _is.Read(iBarrageTransparentMode, 6, false);
            iFontSizeMode = _is.Read(iFontSizeMode, 7, false);
            iIsUseHardDecode = _is.Read(iIsUseHardDecode, 8, false);
        }
    }
}
