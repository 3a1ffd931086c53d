/*
 * Callback contract for reporting an upload's initialization result, progress, imminent completion
 * and final success.
 */
namespace Zenterix.VideoManagerWindow.Model
{
    internal interface IFileUplpadDelegate
    {
        void OnUploadInit(int iCode, string sVid, string sErrorMsg);
        void OnBeforeUploadFinish();
        void OnProgress(int iProgressValue, int iSpeed);
        void OnFinish(bool bIsSucessed);

    }
}
