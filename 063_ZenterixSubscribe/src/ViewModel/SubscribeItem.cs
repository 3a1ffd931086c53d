/*
 * Data for one subscription card; SubScribeOwnDraw draws sIconUri, sNick and sLiveDesc, and draws
 * sGameName and sCount only when bLive is set.
 */
namespace Zenterix.Subscribe.ViewModel
{
    public class SubscribeItem
    {
        public long lPid { get; set; }
        public long lTid {get; set;}
        public long lSid {get; set;}
        public int iGameId {get; set;}
        public bool bLive {get; set;}        
        public string sCount {get; set;}
        public string sNick {get; set;}
        public string sLiveDesc {get; set;}
        public string sGameName {get; set;}
        public string sIconUri {get; set;}
        public int iGameType { get; set; }
    }
}
