/*
 * Runs one update from start to finish using the values passed in a ParaEnum dictionary. It
 * decodes the update info, checks free disk space and downloads the package through UpdateHelper.
 * It then either runs the package as an installer and waits for it, or extracts a .7z archive,
 * copies it over the client directory and launches the client. Start is the only public entry, and
 * it holds a system-wide named mutex for the whole run, so a second updater fails at once.
 * Progress is forwarded to the two public Action fields, and outcomes go out through the two
 * events and server reports, all on the caller's thread.
 */
using ZENTERIX;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Wup;
using static Zenterix.UpdatePlugin.Impl;

namespace Zenterix.UpdatePlugin
{
    public class UpdateFlow
    {
        //更新流程的错误码
        public enum ErrorType
        {
            /// <summary>
            /// Numbered from 0 in declaration order; NO_ERROR is the only value
            /// onUpdateFailedEventHandler ignores.
            /// </summary>
            NO_ERROR = 0,                       //正常
            FAILED_GET_UPDATEINFO,              //获得下载信息失败
            FAILED_CREATE_DOWNLOAD_DIR,         //创建下载目录失败
            FAILED_INSUFFICIENT_SPACE,          //磁盘空间不足
            FAILED_GET_APP_DIR,                 //获取客户端目录失败
            FAILED_DOWNLOAD_GET_URL,            //获取下载链接失败
            FAILED_DOWNLOAD_TBZERO,             //下载文件字节为0
            FAILED_DOWNLOAD_EXCEPTION,          //下载过程异常
            FAILED_UC_EXCEPTION,                //解压异常   
            FAILED_INSTALL_ERROR,               //安装失败

            FAILED_FILE_IS_USED,                //文件被占用
            FAILED_MULTI_UPDATE_ERROR,          //更新程序被启动多次
            FAILED_OTHER_ERROR                  //其他错误
        }

        public enum Status
        {
            /// <summary>
            /// INIT is raised first in every run that obtains the mutex, and DOWNLOAD is raised
            /// only once a save path is known. SUCCESS, FAILED and NO_NEED_UPDATE each end a run.
            /// </summary>
            UPDATE_STEP_INIT ,                 //开始初始化
            UPDATE_STEP_DOWNLOAD,              //开始下载
            UPDATE_STEP_SUCCESS,               //更新成功
            UPDATE_STEP_FAILED,                 //更新失败
            UPDATE_STEP_NO_NEED_UPDATE         //无需更新
        }

        /// <summary>
        /// The raw info string is kept only to test it for emptiness; the parsed copy is
        /// _updateInfo.
        /// </summary>
        readonly string _base64UpdateInfo;
        readonly GetMobileUpdateInfoRsp _updateInfo;
        readonly UserId _userId;
        /// <summary>
        /// True when the parsed iTestMode is 1; it is passed to WupHelper.PacketHttpSend when
        /// results are reported.
        /// </summary>
        bool _bTest;
        readonly string _sourceVersion;
        UpdateHelper _upHelper = new UpdateHelper();
        /// <summary>
        /// Set by _initPath to the temp folder, then HYUpdate, then the expected MD5 or a
        /// timestamp.
        /// </summary>
        string _downloaddir;
        /// <summary>
        /// Set by _initPath to the parent of the current working directory; it is the default copy
        /// target.
        /// </summary>
        string _appdir;

        //暴漏给UI的接口
        public Action<long, long> DownloadProgressChangedAct;
        /// <summary>
        /// Invoked on the thread running the flow, not the UI thread, so subscribers must marshal
        /// calls themselves. When the field is null, progress is dropped.
        /// </summary>
        public Action<double> UncompressProgressChangedAct;
        private Dictionary<ParaEnum, string> _paraDict;

        Mutex _updateMutex;
        //业务流程的事件
        public event Action<ErrorType, string> UpdateFailedEventHandler;
        public event Action<Status> UpdateStatusChangedEventHandler;

        Mutex _silenceUpdateMutex;

        //构造函数
        public UpdateFlow(Dictionary<ParaEnum, string> paraDict)
        {
            // All three ParaEnum keys must be present, or the indexer throws KeyNotFoundException;
            // LauncherPathPara is read later, during installation.
            _paraDict = paraDict;
            _base64UpdateInfo = paraDict[ParaEnum.InfoPara];
            _sourceVersion = paraDict[ParaEnum.VersionPara];
            UpdateArgs args = UpdateHelper.ParseUpdateInfo(paraDict[ParaEnum.InfoPara]);
            _updateInfo = args.tUpdateInfoRsp;
            _userId = args.tId;
            _bTest = 1 == args.iTestMode;
            // UpdateHelper's events are relayed through private handlers, so the UI can replace
            // the Action fields at any time.
            _upHelper.DownloadProgressChangedEventHandler += _onDownloadProgressChanged;
            _upHelper.UncompressProgressChangedEventHandler += _onUncompressProgressChanged;
        }

        //各个回调
        private void _onUncompressProgressChanged(double percentDone)
        {
            UncompressProgressChangedAct?.Invoke(percentDone);
        }
        
        private void _onDownloadProgressChanged(long cur, long max)
        {
            DownloadProgressChangedAct?.Invoke(cur, max);
        }

        /// <summary>
        /// Hashes the ASCII bytes of input; characters outside ASCII become '?' before hashing. X2
        /// turns the 16-byte digest into 32 uppercase hex characters, for example byte 0x0A becomes
        /// "0A".
        /// </summary>
        public static string CreateMD5(string input)
        {
            // Use input string to calculate MD5 hash
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = Encoding.ASCII.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
        
        //磁盘空间大小检查
        private bool isDiskLargeEnough(string installPath)
        {
            // The threshold is in megabytes. GByte is 1024 squared, which is 1,048,576 bytes, so
            // the limit is 500 × 1,048,576 = 524,288,000 free bytes.
            Int32 MIN_DISKFULL_SIZE = 500; //单位：兆
            Int64 GByte = (Int64)Math.Pow(1024, 2);
            // The root has the form C:\, the same form as DriveInfo.Name. If no drive matches, the
            // check passes.
            String hostRoot = Directory.GetDirectoryRoot(installPath);
            DriveInfo[] hostDrives = DriveInfo.GetDrives();
            foreach (var drive in hostDrives)
            {
                if (drive.Name == hostRoot)
                {
                    if (drive.AvailableFreeSpace < MIN_DISKFULL_SIZE * GByte)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        //更新流程
        private void updateProcedure()
        {
            //开始更新的状态
            onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_INIT);

            //获取下载信息失败
            if (string.IsNullOrEmpty(_base64UpdateInfo) || _updateInfo == null)
            {
                // Covers an empty argument, or parsed info that carries no response object.
                this.onUpdateFailedEventHandler(ErrorType.FAILED_GET_UPDATEINFO);
                return;
            }

            //无需更新
            if (_updateInfo.iIsUpdate == 0)
            {
                // An iIsUpdate of 0 ends the run without an error.
                onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_NO_NEED_UPDATE);
                return;
            }

            //初始化路径
            ErrorType t = _initPath();

            // 磁盘空间不足
            if (!isDiskLargeEnough(this._downloaddir))
            {
                // Free space is checked before t is examined, so a low-disk error is reported even
                // when path setup also failed.
                onUpdateFailedEventHandler(ErrorType.FAILED_INSUFFICIENT_SPACE);
                return;
            }

            if (t != ErrorType.NO_ERROR)
            {
                onUpdateFailedEventHandler(t);
                return;
            }

            //下载系统相关的url
            if (string.IsNullOrEmpty(_updateInfo.sAppUrl))
            {
                t = ErrorType.FAILED_DOWNLOAD_GET_URL;
                onUpdateFailedEventHandler(t);
                return;
            }

            // UpdateHelper derives the local file name from the URL, and the file goes in the
            // download directory.
            string saveFile = Path.Combine(this._downloaddir, _upHelper.GetFileNameByUrl(_updateInfo.sAppUrl));

            //下载状态
            onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_DOWNLOAD);

            //下载过程
            if (_upHelper.IsNeedDownloadFile(saveFile, _updateInfo.sFileMd5))
            {
                // A file already present is reused when IsNeedDownloadFile returns false, and then
                // no download result is reported.
                UpdateHelper.ErrorType helpError = _upHelper.DownloadFile(_updateInfo, saveFile);
                
                if (helpError != UpdateHelper.ErrorType.NO_ERROR)
                {
                    // Codes sent to the server here are 1 after a failed download and 0 after a
                    // successful one; 2 and 3 are sent at the install stage below.
                    _reportUpdateResultAsync(1);
                    t = _convertHelperError2FlowError(helpError);
                    onUpdateFailedEventHandler(t);
                    return;
                }
                else
                {
                    _reportUpdateResultAsync(0);
                }
            }

            //执行下载的文件
            string extension = Path.GetExtension(saveFile);
            // The comparison is case-sensitive, so ".EXE" or ".7Z" take the other branches.
            if (extension == ".exe")
            {
                _reportUpdateResultAsync(2);
                new Report.SingleInstance().NormalEvent(_sourceVersion + "_" + _updateInfo.sNewVersion);
                
                // Blocks this thread until the installer exits; only exit code 0 counts as
                // success.
                Process proc = Process.Start(saveFile);

                proc.WaitForExit();
                if (proc.ExitCode == 0)
                {
                    onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_SUCCESS);
                    return;
                }
                else
                {
                    //放在安装器内部
                    onUpdateFailedEventHandler(ErrorType.FAILED_INSTALL_ERROR);
                    return;
                }
            }
            else
            {
                //解压路径
                string appdirPath = _appdir + "\\";

                //使用7z解压文件
                if (extension == ".7z")
                {
                    //解压结果路径
                    string unCompressDir = Path.Combine(_downloaddir, "ZenterixPCLiveUpdate");

                    //设置7z.dll的路径
                    SevenZip.SevenZipBase.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "7z.dll"));

                    //解压过程
                    UpdateHelper.ErrorType helpError = _upHelper.UncompressFile(saveFile, unCompressDir);
                    
                    //解压失败
                    if (helpError != UpdateHelper.ErrorType.NO_ERROR)
                    {
                        // 3 is reported after a failed extraction, and 2 after a successful one.
                        _reportUpdateResultAsync(3);
                        t = _convertHelperError2FlowError(helpError);
                        onUpdateFailedEventHandler(t);
                        return;
                    }
                    else
                    {
                        _reportUpdateResultAsync(2);
                    }

                    //强杀进程
                    _upHelper.KillRunningProcess("DaldeVio");
                    _upHelper.KillRunningProcess("SeldaRex");


                    //进程守护模块使用的字段
                    if (Directory.Exists(_paraDict[ParaEnum.LauncherPathPara]) && !string.IsNullOrEmpty(_paraDict[ParaEnum.LauncherPathPara]))
                    {
                        // Target precedence: first the launcher path argument if that directory
                        // exists, then the installPath value under HKLM if it names an existing
                        // directory, then _appdir with a trailing backslash.
                        appdirPath = _paraDict[ParaEnum.LauncherPathPara];
                    }
                    else
                    {
                        // OpenSubKey returns null when the key is absent, so ?. yields null
                        // instead of throwing.
                        object obj = Registry.LocalMachine.OpenSubKey(@"software\ZenterixPc\DaldeVio")?.GetValue("installPath");
                        if (obj != null && Directory.Exists(obj.ToString()))
                        {
                            appdirPath = obj.ToString();
                        }
                    }

                    //拷贝文件
                    if (_upHelper.CopyDirectory(unCompressDir, appdirPath))
                    {
                        // The whole download directory, including the archive and the extracted
                        // copy, is deleted only after a successful copy; a failed copy leaves it
                        // in place.
                        Directory.Delete(_downloaddir, true);
                    }
                    else
                    {
                        onUpdateFailedEventHandler(ErrorType.FAILED_INSTALL_ERROR);
                        return;
                    }
                    
                    new Report.SingleInstance().NormalEvent(_sourceVersion + "_" + _updateInfo.sNewVersion);
                }

                //启动
                appdirPath = Path.Combine(appdirPath, "Client");
                // Reached for .7z and for any other extension except .exe. Other extensions skip
                // extraction and copying and launch straight from the Client subfolder of _appdir.
                _upHelper.StartDaldeVio(appdirPath);
                
                onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_SUCCESS);
            }
        }

        //开始更新
        public void Start()
        {
            try
            {
                bool bCreateNew = false;
                // With initiallyOwned true, a false createdNew means another process already
                // created this named mutex. The using block releases the handle on every exit
                // path.
                using (_updateMutex = new System.Threading.Mutex(true, "ZenterixPC2UpdateMutex", out bCreateNew))
                {
                    if (!bCreateNew)
                    {
                        onUpdateFailedEventHandler(ErrorType.FAILED_MULTI_UPDATE_ERROR);
                        return;
                    }

                    //更新流程
                    updateProcedure();
                }
            }
            catch(Exception ex)
            {
                // Any exception in the flow, such as a failed Process.Start or a failed directory
                // operation, becomes FAILED_OTHER_ERROR.
                Console.WriteLine(ex);
                onUpdateFailedEventHandler(ErrorType.FAILED_OTHER_ERROR);
            }
        }

        //文件是否被打开
        private bool _checkDirectoryHasFileOpen(string srcDir)
        {
            try
            {
                // Walks recursively, checking this directory's files first and then each
                // subdirectory depth-first, and returns at the first file in use.
                if (!Directory.Exists(srcDir))
                {
                    return false;
                }

                //循环检查每个文件
                if (_checkFilesOpen(srcDir))
                {
                    return true;
                }

                //循环子目录
                string[] subDirs = Directory.GetDirectories(srcDir);
                foreach (string subdir in subDirs)
                {
                    //确保目标根目录中的子目录存在
                    if (_checkDirectoryHasFileOpen(subdir))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception, so an unreadable tree is treated as having an open
            // file.
            return true;
        }

        //检查文件是否打开
        private bool _checkFilesOpen(string srcDir)
        {
            try
            {
                string[] srcFiles = Directory.GetFiles(srcDir);
                foreach (string srcFile in srcFiles)
                {
                    //需要判断是否在占用
                    if (!srcFile.Contains("Zenterix.UpdateTool")&& _upHelper.FileInUsed(srcFile))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                // Unlike the directory walk, an error here reports that no file is open.
                return false;
            }
        }

        //初始化结果路径
        private ErrorType _initPath()
        {
            //下载文件名
            string sFileMd5 = _updateInfo.sFileMd5.Length == 0 ? (DateTime.Now.ToString("yyMMddHHmmss")) : _updateInfo.sFileMd5;

            //初始化下载路径
            this._downloaddir = Path.Combine(Path.GetTempPath(), "HYUpdate", sFileMd5);

            //下载路径
            Directory.CreateDirectory(this._downloaddir);
            // The folder name is the expected MD5 when one is given, otherwise the current time as
            // twelve yyMMddHHmmss digits. The same MD5 therefore maps to the same folder on every
            // run.
            if (!Directory.Exists(this._downloaddir))
            {
                return ErrorType.FAILED_CREATE_DOWNLOAD_DIR;
            }

            //安装路径
            this._appdir = Path.GetFullPath("..");
            // ".." resolves against the process's current working directory, not the executable's
            // folder.
            if (string.IsNullOrEmpty(this._appdir) || !Directory.Exists(this._appdir))
            {
                return ErrorType.FAILED_GET_APP_DIR;
            }
            return ErrorType.NO_ERROR;
        }

        /// <summary>
        /// Called without await. Any exception is caught and printed, so reporting never stops the
        /// update.
        /// </summary>
        private void _reportUpdateResultAsync(int result)
        {
            try
            {
                if (_updateInfo == null)
                {
                    return;
                }

                // iType carries the stage code chosen by updateProcedure, and the system info is
                // sent empty.
                var req = new ReportMobileUpdateResultReq
                {
                    tId = _userId,
                    iRuleId = _updateInfo.iRuleId,
                    iType = result,
                    sSystemMobileInfo = ""
                };

                var rsp_up = WupHelper.MakeupPacket<ReportMobileUpdateResultReq>(req, "mobileui", "reportMobileUpdateResult");
                if (rsp_up != null)
                {
                    WupHelper.PacketHttpSend(rsp_up, _bTest);
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        //helper的更新失败转换成Flow的错误
        private ErrorType _convertHelperError2FlowError(UpdateHelper.ErrorType t)
        {
            // Only these four helper values are mapped; anything else falls through to NO_ERROR,
            // which onUpdateFailedEventHandler does not raise.
            switch (t)
            {
                case UpdateHelper.ErrorType.NO_ERROR: return ErrorType.NO_ERROR;
                case UpdateHelper.ErrorType.FAILED_DOWNLOAD_TBZERO: return ErrorType.FAILED_DOWNLOAD_TBZERO;
                case UpdateHelper.ErrorType.FAILED_DOWNLOAD_EXCEPTION: return ErrorType.FAILED_DOWNLOAD_EXCEPTION;
                case UpdateHelper.ErrorType.FAILED_UC_EXCEPTION: return ErrorType.FAILED_UC_EXCEPTION;
            }

            return ErrorType.NO_ERROR;
        }

        //失败类型转换成字符串类型
        private string _convertErrorType2String(ErrorType t)
        {

            switch (t)
            {
                case ErrorType.NO_ERROR: return "更新成功";
                case ErrorType.FAILED_GET_UPDATEINFO: return "获取更新信息失败";
                // Takes the first character of the temp path's root, for example C from C:\,
                // because the download directory lives under the temp path.
                case ErrorType.FAILED_INSUFFICIENT_SPACE: return  Directory.GetDirectoryRoot(Path.GetTempPath()).Substring(0,1)+ "盘空间不足，请及时清理";
                case ErrorType.FAILED_CREATE_DOWNLOAD_DIR: return "创建下载目录失败";
                case ErrorType.FAILED_GET_APP_DIR: return "获取应用目录安装失败";
                case ErrorType.FAILED_DOWNLOAD_GET_URL: return "获取下载链接失败";
                case ErrorType.FAILED_DOWNLOAD_TBZERO: return "下载文件字节为0";
                case ErrorType.FAILED_DOWNLOAD_EXCEPTION: return "下载过程异常";
                case ErrorType.FAILED_UC_EXCEPTION: return "解压异常";
                case ErrorType.FAILED_INSTALL_ERROR: return "安装失败";
                case ErrorType.FAILED_OTHER_ERROR: return "更新出错";

                case ErrorType.FAILED_MULTI_UPDATE_ERROR: return "多个更新程序启动, 请关闭其他, 再重试";
                case ErrorType.FAILED_FILE_IS_USED: return "文件被占用, 请稍后重试";
                default: return "更新出错";
            }

        }

        //触发错误事件
        protected virtual void onUpdateFailedEventHandler(ErrorType t)
        {
            // The message event fires before the FAILED status, so listeners see the reason first.
            if(t == ErrorType.NO_ERROR)
            {
                return;
            }
            UpdateFailedEventHandler?.Invoke(t, _convertErrorType2String(t));
            onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_FAILED);
        }

        //触发更新状态改变
        protected virtual void onUpdateStatusChangedEventHandler(Status s)
        {
            // Invoked synchronously on whichever thread runs the flow.
            UpdateStatusChangedEventHandler?.Invoke(s);
        }
    }
}
