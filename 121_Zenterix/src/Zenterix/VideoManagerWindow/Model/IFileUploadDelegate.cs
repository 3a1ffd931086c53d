namespace Zenterix.VideoManagerWindow.Model
{
    /// <summary>
    /// Receives the steps of one file's upload from FileUploadManager.
    /// </summary>
    internal interface IFileUploadDelegate
    {
        void OnBeforeInitUpload();
        void OnUploadInit(int iCode, string sVid, string sErrorMsg);
        void OnAfterInitUpload();
        void OnProgress(int iProgressValue, int iSpeed);
        void OnFinish(bool bIsSucessed, string sErrMsg);
    }
}
