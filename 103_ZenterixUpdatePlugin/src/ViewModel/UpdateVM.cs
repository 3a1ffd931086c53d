/*
 * View model for the update window. The constructor decodes the base64 update info passed in
 * paraDict, creates an UpdateFlow and subscribes to its status events, then fills the current and
 * new version, the release notes and the headline, whose project name comes from an ini file.
 * StartUpdate hands control to UpdateFlow, and each status it reports is mapped to curStep and
 * bCloseEnable for the bound view. Every setter raises PropertyChanged, even when the value is
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using ZENTERIX;
using System.IO;
using Zenterix.UpdatePlugin.Ui;
using Zenterix.UpdatePlugin.Convert;
using static Zenterix.UpdatePlugin.Impl;

namespace Zenterix.UpdatePlugin.ViewModel
{
	public class UpdateVM : INotifyPropertyChanged
    {
        public enum UpdateStep
        {
            UPDATE_STEP_INIT,
            UPDATE_STEP_DOWNLOAD,
            UPDATE_STEP_SUCCESSED,
            UPDATE_STEP_FAILED,
            UPDATE_STEP_NOUPDATE,
        }

        #region ini文件操作
        /// <summary>
        /// No CharSet is given, so strings are marshaled as ANSI in the system code page.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Values longer than the 1024-char buffer are cut off; a missing file, section or key
        /// yields def.
        /// </summary>
        public static string Read(string section, string key, string def, string filePath)
        {
            var temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, def, temp, 1024, filePath);
            return temp.ToString();
        }
        public static int Write(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// Win32 treats a null key as removing the whole section, and a null value as removing the
        /// key.
        /// </summary>
        public static int DeleteSection(string section, string filePath)
        {
            return Write(section, null, null, filePath);
        }

        public static int DeleteKey(string section, string key, string filePath)
        {
            return Write(section, key, null, filePath);
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// It has a public setter, so a replacement flow would not carry the subscription made in
        /// the constructor.
        /// </summary>
        public UpdateFlow _upFlow { get; set; }

        private string _discoverNewVersionText = "发现星光影音新版本";
        public string DiscoverNewVersionText
        {
            get { return _discoverNewVersionText; }
            set
            {
                _discoverNewVersionText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DiscoverNewVersionText"));
            }
        }

        private string _version = "1.0.0.0";
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Version"));
            }
        }
        private string _newVersion = "1.0.0.0";
        public string NewVersion
        {
            get { return _newVersion; }
            set
            {
                _newVersion = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NewVersion"));
            }
        }

        private string _info = "";
        public string Info
        {
            get { return _info; }
            set
            {
                _info = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Info"));
            }
        }
         
        private bool _bNeedUpdate = false;
        public bool bNeedUpdate
        {
            get { return _bNeedUpdate; }
            set
            {
                _bNeedUpdate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("bNeedUpdate"));
            }
        }

        private bool _bCloseEnable = true;
        public bool bCloseEnable
        {
            get { return _bCloseEnable; }
            set
            {
                _bCloseEnable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("bCloseEnable"));
            }
        }

        /// <summary>
        /// Starts on the download step until UpdateFlow reports a status.
        /// </summary>
        private UpdateStep _curStep = UpdateStep.UPDATE_STEP_DOWNLOAD;
        public UpdateStep curStep
        {
            get { return _curStep; }
            set
            {
                _curStep = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("curStep"));
            }
        }

        /// <summary>
        /// paraDict must hold InfoPara and VersionPara, or the lookup throws; if the info does not
        /// decode, ParseUpdateInfo returns null and reading tUpdateInfoRsp throws.
        /// </summary>
        public UpdateVM(Dictionary<ParaEnum,string> paraDict)
        {
            var upInfo = UpdateHelper.ParseUpdateInfo(paraDict[ParaEnum.InfoPara]);

            _upFlow = new UpdateFlow(paraDict);
            // Subscribing in the constructor, before any StartUpdate call, means no status raised
            // by Start is missed.
            _upFlow.UpdateStatusChangedEventHandler += _onUpdateStatusChangedEvent;

            Version = paraDict[ParaEnum.VersionPara];
            NewVersion = upInfo.tUpdateInfoRsp.sNewVersion;
            Info = upInfo.tUpdateInfoRsp.sInfo;

            DiscoverNewVersionText = "发现" + _getProjectName() + "新版本";
        }

        private string _getProjectName()
        {
            // Reads project_name from the update section of UpdateResource\info.ini under the
            // application folder, falling back to the built-in name when it is absent.
            string path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateResource"), "info.ini");
            return Read("update", "project_name", "星光影音", path);
        }

        /// <summary>
        /// Only the download status disables closing, so a view bound to bCloseEnable can block
        /// closing mid-download; every other listed status re-enables it, and unlisted statuses
        /// change nothing.
        /// </summary>
        private void _onUpdateStatusChangedEvent(UpdateFlow.Status obj)
        {
            switch (obj)
            {
                case UpdateFlow.Status.UPDATE_STEP_DOWNLOAD:
                    bCloseEnable = false;
                    curStep = UpdateStep.UPDATE_STEP_DOWNLOAD;
                    break;

                case UpdateFlow.Status.UPDATE_STEP_FAILED:
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_FAILED;
                    break;

                case UpdateFlow.Status.UPDATE_STEP_NO_NEED_UPDATE:
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_NOUPDATE;
                    break;

                case UpdateFlow.Status.UPDATE_STEP_INIT:
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_INIT;
                    break;

                case UpdateFlow.Status.UPDATE_STEP_SUCCESS:
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_SUCCESSED;
                    break;
            }
        }

        /// <summary>
        /// Null-conditional, though the constructor always sets _upFlow; it can still be replaced
        /// through the public setter.
        /// </summary>
        public void StartUpdate()
        {
            _upFlow?.Start();
        }
    }
}
