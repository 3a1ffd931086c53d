/*
 * Holds the main window's saved startup settings as one lazily created shared instance that is
 * encoded as a Jce struct. The constructor sizes the default window to fit the screen's work area.
 * LoadConfig, which is awaited on the OneTask scheduler, then overwrites start mode, skin and
 * window size from a Base64 file. SaveConfig writes those same four fields back on that scheduler
 * without waiting. Changing the start mode or the live flag posts an AnchorLivingState message
 * carrying both values, so loading a different start mode also posts one.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using DaldeVio.TitleBar.Setting.ViewModel;
using VelreNex.WelriVo;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Wup.Jce;
using Scheduler = BelvaTra.Scheduler;

namespace DaldeVio.ToolUnity
{
    public class MainConfigSetting : JceStruct
    {
        #region field

        /// <summary>
        /// These are the backing fields for the two properties whose setters post a message.
        /// WriteTo does not write _bAnchorLiving, so the live flag is never saved to the file.
        /// </summary>
        int _iStartModel = 0;
        bool _bAnchorLiving = false;

        #endregion

        static MainConfigSetting()
        {
            // Lazy defers construction, and with it the work-area read in the constructor, until
            // Instance is first used; with its default thread safety, concurrent first reads all
            // get the same object.
            Lazy = new(() =>
            {
                return new();
            });
        }

        private static readonly int iDefaultWindowShowWidth = 1448;
        private static readonly int iDefaultWindowShowHeight = 900;
        public MainConfigSetting()
        {
            try
            {
                var appWith = SystemParameters.WorkArea.Width;
                var appHeight = SystemParameters.WorkArea.Height;
                // Falls back to 1240×726 when either default edge would fill or overflow the work
                // area. For example, a 1366×728 work area fails the height test because 900 ≥ 728.
                // These assignments replace the property initializers, which run before this body.
                if (iDefaultWindowShowWidth >= appWith || iDefaultWindowShowHeight >= appHeight)
                {
                    iWindowShowWidthV2 = 1240;
                    iWindowShowHeightV2 = 726;
                }
                else
                {
                    iWindowShowWidthV2 = iDefaultWindowShowWidth;
                    iWindowShowHeightV2 = iDefaultWindowShowHeight;
                }

            }
            catch (Exception ex)
            { LogHelper.LogError(ex.Message); }

        }

        static readonly Lazy<MainConfigSetting> Lazy;
        public static MainConfigSetting Instance => Lazy.Value;

        public int iWindowShowWidthV2 { set; get; } = 1448;
        public int iWindowShowHeightV2 { set; get; } = 900;


        public int iStartModel
        {
            get { return _iStartModel; }
            set
            {
                // An equal value is ignored, so setting the same start mode again posts no
                // message.
                if (_iStartModel != value)
                {
                    _iStartModel = value;
                    PostAnchorLivingStateMsg();
                }
            }
        }

        public bool bAnchorLiving
        {
            set
            {
                if (_bAnchorLiving != value)
                {
                    _bAnchorLiving = value;
                    PostAnchorLivingStateMsg();
                }
            }
            get => _bAnchorLiving;
        }

        public int iSkinStyle { set; get; }

        public static void UpdateSkin(int skinStyle)
        {
            try
            {
                // The start (Zenterix.MainFrame's ModInterface) applies the skin of the app settings.
                SettingViewModel.Instance.SettingItems.SkinType = skinStyle;
                // The app-wide setting is saved first. If that save throws, the exception is
                // swallowed, the remaining steps are skipped, and this file keeps its old skin.
                SettingViewModel.Instance.SaveAppConfig();
                Instance.iSkinStyle = skinStyle;
                SaveConfig();
            }
            catch { }
        }

        public static void UpdateStartMode(int startMode)
        {
            try
            {
                Instance.iStartModel = startMode;
                SaveConfig();
            }
            catch { }
        }
        /// <summary>
        /// 保存配置信息
        /// </summary>
        public static void SaveConfig()
        {
            try
            {
                // The write is queued and not awaited, so callers return before the file is
                // written. A failure inside the task is only logged.
                _ = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var data = Wup.WupHelper.RspToBase64(Instance);
                        // The file name is joined to AppConfigPath by plain concatenation, with no
                        // separator added.
                        File.WriteAllText(FXService.Instance.AppConfigPath + "main_frame_cfg.data", data);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }

                }, CancellationToken.None, TaskCreationOptions.None, Scheduler.TaskService.OneTask);
            }
            catch
            {

            }
        }

        public static async Task LoadConfig()
        {
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        string cfgPath = FXService.Instance.AppConfigPath + "main_frame_cfg.data";
                        // A missing file leaves the constructor's defaults in place.
                        if (File.Exists(cfgPath))
                        {
                            var data = Wup.WupHelper.ByteToResp<MainConfigSetting>(Convert.FromBase64String(File.ReadAllText(cfgPath)));
                            // Each copy goes through a property setter, so a start mode that
                            // differs from the current one posts a message here.
                            Instance.iStartModel = data.iStartModel;
                            Instance.iSkinStyle = data.iSkinStyle;
                            Instance.iWindowShowWidthV2 = data.iWindowShowWidthV2;
                            Instance.iWindowShowHeightV2 = data.iWindowShowHeightV2;
                        }

                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }, CancellationToken.None, TaskCreationOptions.None, Scheduler.TaskService.OneTask);
            }
            catch
            {

            }
        }


        private void PostAnchorLivingStateMsg()
        {
            try
            {
                // The live flag is read through its getter, and both values are sent together
                // whichever one changed.
                var state = new AnchorLivingState { iStartModel = _iStartModel, bLiving = bAnchorLiving };
                MsgService.PostMsg(state);
            }
            catch
            {

            }
        }



        public override void ReadFrom(JceInputStream _is)
        {
            // Tags 0, 1, 6 and 7 must match those used in WriteTo. The current value is passed
            // with each read, and because iStartModel is assigned through its setter, reading a
            // different value also posts a message.
            iStartModel = _is.Read(iStartModel, 0, false);
            iSkinStyle = _is.Read(iSkinStyle, 1, false);
            iWindowShowWidthV2 = _is.Read(iWindowShowWidthV2, 6, false);
            iWindowShowHeightV2 = _is.Read(iWindowShowHeightV2, 7, false);

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStartModel, 0);
            _os.Write(iSkinStyle, 1);
            _os.Write(iWindowShowWidthV2, 6);
            _os.Write(iWindowShowHeightV2, 7);

        }
    }
}
