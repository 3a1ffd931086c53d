using System;
using System.Collections.Generic;

namespace ZENROLIX.Wrapper.Interface
{
    /// <summary>
    /// The IM service that Zenterix.IMEx creates by name from ZENROLIX.dll. Both sides reference
    /// this assembly, so the cast after Activator.CreateInstance finds one type.
    /// </summary>
    public interface IIMService
    {
        void Init(string sAppBasePath, string sAppTempPath, bool bDevEnv = false);
        void Uninit();
        void SetLogger(IIMLogger logger);
        void SetReporter(IIMReporter reporter);
        void SetNet(IIMNet net);
        void SetMsgBus(IIMMsgBus msgBus);
        void SetUtil(IIMUtil util);
        void SetEvent(IIMEvent evt);
        void FireLogin(bool bLogined, long lUid, string sGuid, string sToken, string sZenteRixUA, string sCookie, int iTokenType);
        void RefreshLoginToken(long lUid, string sGuid, string sZenteRixUA, string sToken, int iTokenType);
        void FireChatToUserNotice(byte[] obj);
        void FireUpdateSubscribe(byte[] obj);
        void FireEnterWatchNotice(byte[] obj);
        void FireAnchorLivingState(byte[] obj);
        void FireMsgPullNotify(List<byte> bytes);
        void NoticeGoBackToIMMainWnd();
        void NoticKeFuGroupWndClose();
    }
}
