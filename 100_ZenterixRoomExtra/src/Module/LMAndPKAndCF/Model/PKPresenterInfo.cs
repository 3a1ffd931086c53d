/*
 * Holds display data for one PK team member, copied from a server PKUserInfo together with the
 * member's team name.
 */
namespace Zenterix.RoomExtra.Module.LMAndPKAndCF.Model
{
    class PKPresenterInfo
    {
        private long _lUid = 0;
        private long _lChannelId = 0;
        private long _lSubChannelId = 0;



        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public long lChannelId
        {
            get { return _lChannelId; }
            set { _lChannelId = value; }
        }
        public long lSubChannelId
        {
            get { return _lSubChannelId; }
            set { _lSubChannelId = value; }
        }
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }
        private string _sTeamName = "";
        public string sTeamName
        {
            get { return _sTeamName; }
            set { _sTeamName = value; }
        }
        private string _sAvatarUrl = "";
        

        /// <summary>
        /// lUid takes the member's lPid, and the two channel ids come from tLiveInfo's lTid and
        /// lSid. Both item and item.tLiveInfo are dereferenced, so neither can be null. The
        /// teamname argument is stored as given.
        /// </summary>
        public PKPresenterInfo(string teamname, ZENTERIX.PKUserInfo item)
        {
            sAvatarUrl = item.sAvatarUrl;
            sNick = item.sNickName;
            sTeamName = teamname;
            lUid = item.lPid;
            lChannelId = item.tLiveInfo.lTid;
            lSubChannelId = item.tLiveInfo.lSid;
        }

        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }
    }
}
