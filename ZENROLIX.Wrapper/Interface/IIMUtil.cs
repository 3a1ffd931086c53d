using System;

namespace ZENROLIX.Wrapper.Interface
{
    public interface IIMUtil
    {
        void OpenLogin();
        void GetWebTokenUri(string oriUrl, Action<string> ActCallback);
        void SwitchRoomQualityReport(long pid);
        void ReportException(string module, int exceptionType, string exceptionDesc, string userdata, bool uploadLog);
        void ShowKeFuGroupWindow(long lSessionId, string sUrl);
        void EnsureKeFuGroupWindowShow();
        void CloseKeFuGroupWindow();
    }
}
