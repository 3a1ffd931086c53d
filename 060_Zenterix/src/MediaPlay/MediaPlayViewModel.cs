/*
 * Holds the process-wide choice of video decoding mode (SOFTWARE, LAV or FFMPEG) in a lazily
 * created singleton. The constructor first checks for the LAV splitter on a worker thread that
 * holds _LavLock. It then reads the wanted mode from the debug INI file or from app_config.json
 * and passes it to SetPlayMode, which waits for that lock and lowers the request to what is
 * available. InitializeFFMpeg later loads FFmpeg from the folder SetPlayMode stored and falls back
 * to LAV if that fails, and GetPlayMode returns the settled mode as an int.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using System.Text.Json;

namespace Zenterix.MediaPlay
{
    public class MediaPlayViewModel
    {
        /// <summary>
        /// Lazy created this way is thread-safe by default, so the constructor runs once even if
        /// several threads read Instance first.
        /// </summary>
        private static Lazy<MediaPlayViewModel> Lazy = new Lazy<MediaPlayViewModel>(() =>
        {
            var temp = new MediaPlayViewModel();
            return temp;
        });

        /// <summary>
        /// One entry of the ffmpeg package's Setting.json; only LatestVersion is used, as the
        /// folder name appended to the package path.
        /// </summary>
        public class LocalSetting
        {
            public string LatestVersion { get; set; } = "";
            public string DownloadUrl { get; set; } = "";
            public string Md5 { get; set; } = "";
        }

        /// <summary>
        /// Root of Setting.json; LoadLocalSetting takes only Versions[0].
        /// </summary>
        public class NewLocalSetting
        {
            public List<LocalSetting> Versions { get; set; } = new List<LocalSetting>();
        }

        public static MediaPlayViewModel Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        public bool IsInitializeFFmpeging {
            get { return this._initializeFFmpeging; }
        }

        public bool IsInitializeFFmpeg {
            get { return this._initializeFFmpeg; }
        }

        public bool IsHaveLavSplitter {
            get { return this._isHaveLavSplitter; }
        }

        public bool IsDebugColor {
            get { return this._isDebugColor; }
        }
        public bool IsDebugMode {
            get { return this._isDebugColor; }
        }

        private bool _initializeFFmpeg = false;

        private bool _initializeFFmpeging = false;

        /// <summary>
        /// The mode SetPlayMode last settled on; LAV until then.
        /// </summary>
        private int _playModeType = (int)PlayMode.LAV;
        /// <summary>
        /// Written by CheckSplitterThread; it stays false when the check is skipped, fails or is
        /// still running, and SetPlayMode then turns LAV into SOFTWARE.
        /// </summary>
        private bool _isHaveLavSplitter = false;
        private bool _isDebugColor = false;

        /// <summary>
        /// Set by SetPlayMode only for an existing FFmpeg folder; read by InitializeFFMpeg.
        /// </summary>
        public string _ffmpegPath = "";

        /// <summary>
        /// Folder FFmpeg was last initialized from; it is recorded before loading, so
        /// InitializeFFMpeg does not retry a folder that already failed.
        /// </summary>
        public string _alearyInitPath = "";

        public object _Lock = new object();
        public object _LavLock = new object();

        /// <summary>
        /// The splitter check runs on its own thread, except under the Windows 7 compatibility
        /// check, and the constructor waits up to 1.5 s for it before SetPlayMode runs below.
        /// </summary>
        public MediaPlayViewModel()
        {
            try
            {
                if (_checkThread == null && IsWin7CompatibilityMode() == false)
                {
                    _checkThread = new Thread(CheckSplitterThread);
                    _checkThread.Start();
                    _checkThread?.Join(1500);
                }

                // The debug INI file overrides app_config.json: mediaPlayColor sets the debug
                // flag, and playMode and ffmpegPath go straight to SetPlayMode.
                if (File.Exists("C:\\huyatest1111.test"))
                {
                    _isDebugColor = Test.GetDebugValue("mediaPlayColor") != 0;
                    SetPlayMode((int)Test.GetDebugValue("playMode"), Test.GetDebugString("ffmpegPath"));
                }
                else
                {
                    // A missing, empty or unparseable config gives null, so the mode becomes LAV,
                    // or SOFTWARE when no splitter was found.
                    var localSET = LoadAppConfig();
                    if (localSET == null)
                    {
                        SetPlayMode((int)PlayMode.LAV);
                        return;
                    }

                    string path = "";
                    // Throws if app_config.json has no SplitterMode key; the catch below
                    // then applies LAV through SetPlayMode.
                    var splitterMode = (JsonElement)localSET["SplitterMode"];
                    // For FFMPEG, the folder is AppBasePath plus Packages\ffmpeg\ plus
                    // LatestVersion from that folder's Setting.json; without a readable
                    // Setting.json the request becomes LAV with an empty path.
                    if (splitterMode.GetInt32() == (int)PlayMode.FFMPEG)  //兼容旧版本
                    {
                        localSET["SplitterMode"] = (int)PlayMode.FFMPEG;
                        path = BelvaTra.FXService.Instance.AppBasePath + "Packages\\ffmpeg\\";
                        var localS = LoadLocalSetting(path);
                        if (localS == null)
                        {
                            localSET["SplitterMode"] = (int)PlayMode.LAV;
                            path = "";
                        }
                        else
                        {
                            path += localS.LatestVersion;
                        }
                    }
                    else if (splitterMode.GetInt32() == (int)PlayMode.SOFTWARE)
                    {
                        // A stored SOFTWARE request is replaced with LAV, and SetPlayMode still
                        // falls back to SOFTWARE when no splitter was found.
                        localSET["SplitterMode"] = (int)PlayMode.LAV;
                    }
                    // The value is a JsonElement when it comes from the file and an int when it
                    // was overwritten above, so both forms end as an int here.
                    var playMode = localSET["SplitterMode"];
                    if (playMode is JsonElement element)
                    {
                        playMode = element.GetInt32();
                    }
                    SetPlayMode((int)playMode, path);
                }
            }
            catch
            {
                SetPlayMode((int)PlayMode.LAV);
            }
        }

        /// <summary>
        /// Reads the NT version numbers and returns true when the major is at most 6 and the minor
        /// at most 1, e.g. 6.1 or 6.0; 6.2 and 10.0 give false.
        /// </summary>
        private bool IsWin7CompatibilityMode()
        {
            Int32 nMajor = 0;
            Int32 nMinor = 0;
            Int32 nBuildNumber = 0;
            BelvaTra.Management.Utils.GetNtVersionNumbers(ref nMajor, ref nMinor, ref nBuildNumber);
            if ((nMajor <= 6) && (nMinor <= 1))
            {
                return true;
            }
            return false;
        }

        public void Init()
        {
        }

        /// <summary>
        /// Runs the load on a pool task and returns _initializeFFmpeg after that task ends. It
        /// returns at once when the stored folder equals the last initialized one, ignoring case,
        /// or when a load is done or running. A missing folder switches the mode to LAV.
        /// </summary>
        public async Task<bool> InitializeFFMpeg()
        {
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    if(String.Compare(_alearyInitPath,_ffmpegPath,true)==0)
                    {
                        return;
                    }
                    if (_initializeFFmpeg || _initializeFFmpeging)
                    {
                        BelvaTra.Log.LogUtils.Error("MediaPlay", "ffmpeg initialize finish or initializing");
                        return;
                    }
                    if (String.IsNullOrEmpty(_ffmpegPath) || !Directory.Exists(_ffmpegPath))
                    {
                        BelvaTra.Log.LogUtils.Error("MediaPlay", "InitializeFFMpeg fail ffmpeg folder is null");
                        SetPlayMode((int)PlayMode.LAV);
                        return;
                    }
                    _alearyInitPath = _ffmpegPath;
                    _initializeFFmpeging = true;
                    Unosquare.FFME.Library.FFmpegDirectory = _ffmpegPath;
                    Unosquare.FFME.Library.FFmpegLoadModeFlags = FFmpeg.AutoGen.FFmpegLoadMode.FullFeatures;
                    Unosquare.FFME.Library.EnableWpfMultiThreadedVideo = true;
                    try
                    {
                        // LoadFFmpegAsync is waited on, so _initializeFFmpeg becomes true only after
                        // loading completes, and load failures reach this catch.
                        Unosquare.FFME.Library.LoadFFmpegAsync().GetAwaiter().GetResult();
                        _initializeFFmpeg = true;
                        _initializeFFmpeging = false;
                    }
                    catch (Exception ex)
                    {
                        _initializeFFmpeg = false;
                        _initializeFFmpeging = false;
                        SetPlayMode((int)PlayMode.LAV);
                        BelvaTra.Log.LogUtils.Error("MediaPlay", "Exception: " + ex.Message);
                    }

                }
                catch (Exception ex)
                {
                    BelvaTra.Log.LogUtils.Error("MediaPlay", "Exception: " + ex.Message);
                }
            });

            return _initializeFFmpeg;
        }

        /// <summary>
        /// Waits up to 1.5 s for _LavLock, which the splitter check holds, so _isHaveLavSplitter is
        /// final before LAV is chosen; if the lock is not taken in time, nothing changes.
        /// Out-of-range values become LAV, FFMPEG needs an existing folder, and LAV without the
        /// splitter becomes SOFTWARE. Example: FFMPEG with a missing folder becomes LAV, and with
        /// no splitter found, SOFTWARE.
        /// </summary>
        public void SetPlayMode(int playMode, string ffmpegPath = "")
        {
            if (Monitor.TryEnter(_LavLock, 1500))
            {
                try
                {
                    if (playMode < (int)PlayMode.SOFTWARE || playMode > (int)PlayMode.FFMPEG)
                    {
                        playMode = (int)PlayMode.LAV;
                    }
                    if (playMode == (int)PlayMode.FFMPEG)
                    {
                        if (string.IsNullOrEmpty(ffmpegPath) || !Directory.Exists(ffmpegPath))
                        {
                            playMode = (int)PlayMode.LAV;
                        }
                        else
                        {
                            this._ffmpegPath = ffmpegPath;
                        }
                    }
                    if (playMode == (int)PlayMode.LAV && !_isHaveLavSplitter)
                    {
                        playMode = (int)PlayMode.SOFTWARE;
                    }
                    this._playModeType = playMode;
                }
                finally
                {
                    Monitor.Exit(_LavLock);
                }
            }

        }

        public int GetPlayMode()
        {
            return this._playModeType;
        }

        /// <summary>
        /// Parses app_config.json into a dictionary whose values System.Text.Json returns as
        /// JsonElement for object targets; any read or parse error gives null.
        /// </summary>
        private Dictionary<string, Object> LoadAppConfig()
        {
            try
            {
                string path = BelvaTra.FXService.Instance.AppConfigPath + "app_config.json";
                if (File.Exists(path))
                {
                    string input = "";
                    using (StreamReader sr = new StreamReader(path))
                    {
                        input = sr.ReadToEnd();
                    }
                    if (string.IsNullOrEmpty(input))
                        return null;
                    var localSET = JsonSerializer.Deserialize<Dictionary<string, object>>(input);
                    return localSET;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads path + Setting.json, so path must end with a separator; a missing file, bad JSON
        /// or an empty Versions list gives null.
        /// </summary>
        private LocalSetting LoadLocalSetting(string path)
        {
            try
            {
                string settingStr = path + "Setting.json";
                if (!File.Exists(settingStr))
                {
                    return null;
                }
                string temp = "";
                using (StreamReader sr = new StreamReader(settingStr))
                {
                    temp = sr.ReadToEnd();
                }
                var localS = JsonSerializer.Deserialize<NewLocalSetting>(temp);
                return localS.Versions[0];
            }
            catch
            {
            }
            return null;
        }

        private Thread _checkThread = null;
        /// <summary>
        /// Holds _LavLock for the whole check, so SetPlayMode waits for the result, and clears
        /// _checkThread when the check succeeds. The lock is released after the catch, so an
        /// exception from the check still frees it.
        /// </summary>
        private void CheckSplitterThread(object obj)
        {
            Monitor.Enter(_LavLock);
            try
            {
                _isHaveLavSplitter = WPFMediaKitCore.DirectShow.MediaPlayers.MediaUriPlayer.CheckSplitter();
                _checkThread = null;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("CheckSplitter", "Exception: " + ex.Message);
            }
            Monitor.Exit(_LavLock);
        }
    }
}
