using System;
using Zenterix.VideoManagerWindow.Model;

namespace Zenterix.VideoManagerWindow.ViewModel
{
    /// <summary>
    /// A local file in the uploading list; it follows its own upload and tells the window through
    /// VideoManagerWndImpl.NotifyFileUpload.
    /// </summary>
    public class LocalUploadItem : VideoListItem, IFileUploadDelegate
    {
        public string sFilePath { get; set; } = "";

        public bool bIsUploading
        {
            get => _bIsUploading;
            set => Set(nameof(bIsUploading), ref _bIsUploading, value);
        }
        private bool _bIsUploading = true;

        public string sUploadStausText
        {
            get => _sUploadStausText;
            set => Set(nameof(sUploadStausText), ref _sUploadStausText, value);
        }
        private string _sUploadStausText = "等待上传";

        public int iUploadProgress
        {
            get => _iUploadProgress;
            set => Set(nameof(iUploadProgress), ref _iUploadProgress, value);
        }
        private int _iUploadProgress = 0;

        public string sUploadSpeed
        {
            get => _sUploadSpeed;
            set => Set(nameof(sUploadSpeed), ref _sUploadSpeed, value);
        }
        private string _sUploadSpeed = "";

        public void OnBeforeInitUpload()
        {
            sUploadStausText = "初始化上传";
        }

        public void OnUploadInit(int iCode, string sVid, string sErrorMsg)
        {
            // FileUploader answers 1 once the upload task is created.
            if (iCode == 1)
            {
                this.sVid = sVid;
                return;
            }
            bIsUploading = false;
            sUploadStausText = sErrorMsg;
            VideoManagerWndImpl.Instance.NotifyFileUpload(new FileUploadNotify()
            {
                eNotifyType = (iCode == FileUploader.kLocalErrorUserInBlacklist) ? FileUploadNotify.NotifyType.ntUserInBlackList : FileUploadNotify.NotifyType.ntInitError,
                iCode = iCode,
                sErrorMsg = sErrorMsg,
                Sender = this
            });
        }

        public void OnAfterInitUpload()
        {
            sUploadStausText = "上传中";
        }

        public void OnProgress(int iProgressValue, int iSpeed)
        {
            iUploadProgress = iProgressValue;
            sUploadSpeed = iSpeed + "KB/s";
        }

        public void OnFinish(bool bIsSucessed, string sErrMsg)
        {
            if (bIsSucessed)
            {
                iUploadProgress = 100;
                bIsUploading = false;
                sUploadStausText = "上传完成";
                VideoManagerWndImpl.Instance.NotifyFileUpload(new FileUploadNotify()
                {
                    eNotifyType = FileUploadNotify.NotifyType.ntOnProcess,
                    Sender = this
                });
            }
            else
            {
                bIsUploading = false;
                sUploadStausText = string.IsNullOrEmpty(sErrMsg) ? "上传失败" : sErrMsg;
            }
        }
    }
}
