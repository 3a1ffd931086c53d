/*
 * Keeps one shared view model that makes sure a module folder under the user's roaming application
 * data holds the expected executables. When they are missing, it downloads and unpacks an archive
 * into that folder, then launches the bundled Zenterix.exe with an encoded start token. toStart is
 * the entry point: on a worker task it calls checkModule, falls back to downloadModule when the
 * files are absent, and hands over to startProcess on the UI thread. Progress, state and notice
 * text are bindable properties raised through Set. downloadModule uses _bIsPrepare with
 * _prepareEvent so that a second caller can wait for a running download instead of starting
 * another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Security.Cryptography;

using Wup;
using BelvaTra;
using LocalAnchorTaf;
using BelvaTra.UI;
using BelvaTra.Login;
using System.Windows.Interop;

namespace Zenterix.AnchorPage.Func.OldJiaoYouModuleMgr
{
    public class ModuleMgrVm : BelvaTra.UI.ViewModelBase
    {
        #region //ui 属性

        private bool _bIsModuleOk = false;
        public bool bIsModuleOk
        {
            get { return _bIsModuleOk; }
            set { Set<bool>(nameof(bIsModuleOk), ref _bIsModuleOk, value); }
        }

        private int _iProcessPos = 0;
        /// <summary>
        /// Setting the position also rewrites sProcessPosText, so 42 becomes "42%".
        /// </summary>
        public int iProcessPos
        {
            get { return this._iProcessPos; }
            set
            {
                Set<int>(nameof(iProcessPos), ref _iProcessPos, value);

                sProcessPosText = string.Format("{0}%",iProcessPos);
            }
        }

        private string _sProcessPosText = "0%";
        public string sProcessPosText
        {
            get { return this._sProcessPosText; }
            set { Set<string>(nameof(sProcessPosText), ref _sProcessPosText, value); }
        }

        /// <summary>
        /// A run moves from prepare to download to unzip and ends in failt or success; failt is
        /// also set when the launch fails.
        /// </summary>
        public enum prepare_module
        {
            prepare = 0,
            download = 1,
            unzip = 2,
            failt = 3,
            success = 4,
        }

        private prepare_module _iState = prepare_module.prepare;
        public prepare_module iState
        {
            get { return _iState; }
            set { Set<prepare_module>(nameof(iState), ref _iState, value); }
        }

        private string _sNoticeContent = "正在更新交友模板，请稍候...";
        public string sNoticeContent
        {
            get { return _sNoticeContent; }
            set { Set<string>(nameof(sNoticeContent), ref _sNoticeContent, value); }
        }

        #endregion

        /// <summary>
        /// Lazy delays building the single instance until Instance is first read and builds it only
        /// once, even when threads race.
        /// </summary>
        public static ModuleMgrVm Instance => lazyVM.Value;
        private static Lazy<ModuleMgrVm> lazyVM = new Lazy<ModuleMgrVm>(() =>
        {
            return new ModuleMgrVm();
        });

        private const string _sModuleUrl = "http://download.example/pc/7296/4.20.0.12/client_4.20.0.12.7z";
        /// <summary>
        /// The event starts signaled so waiters pass straight through when no download is running;
        /// it is Reset when a download begins and Set in the finally block.
        /// </summary>
        private ManualResetEvent _prepareEvent = new ManualResetEvent(true);
        private bool _bIsPrepare = false;

        public string getModulePath() 
        {
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\ZenterixNetJiaoyou\\";
        }
      

        /// <summary>
        /// All four paths must exist, so a folder with any file missing counts as not installed.
        /// </summary>
        public bool checkModule()
        {
            //判断模板文件和主exe文件是否存在
            return System.IO.Directory.Exists(getModulePath()) && 
                System.IO.File.Exists(getModulePath() + "\\Zenterix.exe") &&
                System.IO.File.Exists(getModulePath() + "\\Net45\\DaldeVio.exe") &&
                System.IO.File.Exists(getModulePath() + "\\Net35\\DaldeVio.exe");
        }
        


        /// <summary>
        /// Returns true only when both download and extraction succeed in this call. If another
        /// download is already running, it returns at once, or after waiting when wait is true,
        /// reporting whether the shared state reads success.
        /// </summary>
        public bool downloadModule(bool wait)
        {
            sNoticeContent = "正在更新交友模板，请稍候...";

            if (this._bIsPrepare)
            {
                if (wait)
                {
                    _prepareEvent?.WaitOne();
                }

                return this.iState == prepare_module.success;
            }

            lock (this)
            {
                _bIsPrepare = true;
            }
            bIsModuleOk = false;
            iState = prepare_module.prepare;

            bool bRet = false;
            _prepareEvent?.Reset();

            try
            {
                iState = prepare_module.download;
                // A complete existing module is removed before the download; a partial folder is
                // left in place and extracted over.
                if (checkModule()) // 清空原有模块文件
                {
                    Directory.Delete(getModulePath(), true);
                }
                string tmpPath = Path.GetTempFileName();

                if (Tool.downloadFile(_sModuleUrl, tmpPath, (step, allstep) =>
                {
                    // The download fills 0–80%: step 50 of 100 gives 50, which scales to 40; a
                    // result of 0 shows as 1 so the bar visibly starts.
                    int ipos = (int)((float)step / (float)allstep * 100f);
                    ipos = (int)(ipos * 0.8);
                    iProcessPos = ipos == 0 ? 1 : ipos;
                }) != Tool.DownLoadState.success) //下载
                {
                    iState = prepare_module.failt;
                }
                else
                {
                    iState = prepare_module.unzip;
                    if ((int)Tool.uncompressFile(tmpPath, getModulePath(), (step, allstep) =>
                    {
                        int ipos = (int)((float)step / (float)allstep * 100f);
                        // Extraction fills 80–100%: step 50 of 100 gives 50, which scales to 10,
                        // plus 80 gives 90.
                        ipos = (int)(ipos * 0.2) + 80;
                        iProcessPos = ipos == 0 ? 1 : ipos;

                    }) != 0)
                    {
                        iState = prepare_module.failt;
                    }
                    else
                    {
                        iState = prepare_module.success;
                        bIsModuleOk = true;

                        bRet = true;

                        try
                        {
                            // The module is already installed at this point, so a failed cleanup
                            // of the temporary archive is ignored.
                            File.Delete(tmpPath);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false.
                LogHelper.LogInfo("Exception:" + ex.ToString());
            }
            finally
            {
                // Runs on every exit path, so the busy flag is cleared and any waiting callers are
                // released even after an exception.
                lock (this)
                {
                    _bIsPrepare = false;
                }
                _prepareEvent?.Set();
            }

            return bRet;
        }

        /// <summary>
        /// Marshals to the UI thread because the start arguments read the main window handle.
        /// </summary>
        private void startProcess(bool bHasVidoe)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                // 启动前再次触发进度条更新，保证满格进度，提高用户体验
                iProcessPos = 100;
                sNoticeContent = "正在准备交友模板，请稍候...";
                //获取token
                KeyValuePair<Int32, string> tOTP = LoginService.Instance.GetOTP();
                
                // The start arguments are serialized with WupHelper and Base64-encoded so they
                // travel as one command-line value; hWnd passes the main window handle to the
                // child process.
                string sCmdLine = Convert.ToBase64String(WupHelper.RespToBytes(new AnchorStartArgs()
                {
                    iTokenType = tOTP.Key,
                    sToken = tOTP.Value,
                    sPipe = "",
                    lUid = FXService.Instance.UserId().lUid,
                    sUa = FXService.Instance.UserId().sZenteRixUA,
                    sOnceToken = BelvaTra.Login.LoginService.Instance.GetOnceLoginToken(),
                    sSignalType = "",
                    hWnd = new WindowInteropHelper(Application.Current.MainWindow).Handle.ToInt32(),
                    bHasVidoe = bHasVidoe
                }));

                LogHelper.LogInfo("启动旧主播进程");
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = getModulePath() + "\\Zenterix.exe",
                    UseShellExecute = false,
                    Arguments = "-coretoken=" + sCmdLine,
                };
                try
                {
                    // Process.Start returns null when no new process is started, and that case is
                    // treated as failure.
                    if (Process.Start(psi) == null)
                    {
                        iState = prepare_module.failt;
                    }
                    else
                    {
                        LogHelper.LogInfo("旧主播进程已启动");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("旧主播进程启动异常:" + ex.ToString(), 2);
                    iState = prepare_module.failt;
                }
            });
        }

        public void toStart(bool bHasVidoe)
        {
            // The state is reset synchronously, before the background task runs, so the UI shows
            // prepare at once.
            iState = prepare_module.prepare;
            Task.Factory.StartNew(() =>
            {
                if (!checkModule())
                {
                   
                    // Passing true makes a concurrent call block until the running download
                    // finishes and then use its result.
                    if (downloadModule(true))
                    {
                        startProcess(bHasVidoe);
                    }
                   
                }
                else
                {
                    startProcess(bHasVidoe);
                }
            });
        }
    }
}
