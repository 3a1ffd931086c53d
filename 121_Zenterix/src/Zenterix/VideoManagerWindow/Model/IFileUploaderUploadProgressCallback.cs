namespace Zenterix.VideoManagerWindow.Model
{
    /// <summary>
    /// Receives the steps of a FileUploader, keyed by the file it uploads.
    /// </summary>
    internal interface IFileUploaderUploadProgressCallback
    {
        void OnBeforeUploadInit(string sFilePath);
        void OnUploadInit(string sFilePath, int iCode, string sVid, string sErrorMsg);
        void OnAfterUploadInit(string sFilePath);
        void OnUploadProgress(string sFilePath, int iProgressValue, int iSpeed);
        void OnUploadFinish(string sFilePath, bool bIsSucessed, string sErrMsg);
    }
}
