using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// The bound properties over IMVM's fields.
    /// </summary>
    public partial class IMVM
    {
        public MsgMode eMsgMode { get => _eMsgMode; set => this.Set("eMsgMode", ref _eMsgMode, value); }
        public bool bBlacklistTips { get => _bBlacklistTips; set => this.Set("bBlacklistTips", ref _bBlacklistTips, value); }
        public bool bIsPeiWanCustomerService { get => _bIsPeiWanCustomerService; set => this.Set("bIsPeiWanCustomerService", ref _bIsPeiWanCustomerService, value); }
        public string sStrangerMsgNotice { get => _sStrangerMsgNotice; set => this.Set("sStrangerMsgNotice", ref _sStrangerMsgNotice, value); }
        /// <summary>
        /// Every change of the unread total reaches the host (IIMEvent.OnMsgCountUpdated), which
        /// shows it on the title bar entry.
        /// </summary>
        public int iNewMsgTotal
        {
            get => _iNewMsgTotal;
            set
            {
                if (this.Set("iNewMsgTotal", ref _iNewMsgTotal, value))
                {
                    IMService.Instance?.FireMsgCountUpdated(value);
                }
            }
        }
        public ZENROLIX.Model.MsgSession strangerMsg { get => _strangerMsg; set => this.Set("strangerMsg", ref _strangerMsg, value); }
        public ZENROLIX.Model.ContactsItem curContacts { get => _curContacts; set => this.Set("curContacts", ref _curContacts, value); }
        public TabMode eTabMode { get => _eTabMode; set => this.Set("eTabMode", ref _eTabMode, value); }
        public string sCurNick { get => _sCurNick; set => this.Set("sCurNick", ref _sCurNick, value); }
        public long lSelectedMsgId { get => _lSelectedMsgId; set => this.Set("lSelectedMsgId", ref _lSelectedMsgId, value); }
        public ObservableCollection<ZENROLIX.Model.MsgSession> vStrangerMsgSession { get => _vStrangerMsgSession; set => this.Set("vStrangerMsgSession", ref _vStrangerMsgSession, value); }
        public ObservableCollection<ZENROLIX.Model.MsgSession> vFriendMsgSession { get => _vFriendMsgSession; set => this.Set("vFriendMsgSession", ref _vFriendMsgSession, value); }
        public ZENROLIX.Model.MsgSession curMsgSession { get => _curMsgSession; set => this.Set("curMsgSession", ref _curMsgSession, value); }
        public bool bBlacklistChecked { get => _bBlacklistChecked; set => this.Set("bBlacklistChecked", ref _bBlacklistChecked, value); }
        public bool bNotDisturb { get => _bNotDisturb; set => this.Set("bNotDisturb", ref _bNotDisturb, value); }
        public bool bBannedTips { get => _bBannedTips; set => this.Set("bBannedTips", ref _bBannedTips, value); }
        public string sInputText { get => _sInputText; set => this.Set("sInputText", ref _sInputText, value); }
        public ObservableCollection<ZENROLIX.Model.MsgItem> vMsgItemToShow { get => _vMsgItemToShow; set => this.Set("vMsgItemToShow", ref _vMsgItemToShow, value); }
        public SearchTabMode eSearchTabMode { get => _eSearchTabMode; set => this.Set("eSearchTabMode", ref _eSearchTabMode, value); }
        public string sSearchInput { get => _sSearchInput; set => this.Set("sSearchInput", ref _sSearchInput, value); }
        public Dictionary<long, ObservableCollection<ZENROLIX.Model.MsgItem>> mapUIFriendMsgSession { get => _mapUIFriendMsgSession; set => this.Set("mapUIFriendMsgSession", ref _mapUIFriendMsgSession, value); }
        public bool bMoreContacts { get => _bMoreContacts; set => this.Set("bMoreContacts", ref _bMoreContacts, value); }
        public ObservableCollection<ZENROLIX.Model.ContactsItem> vContactsItem { get => _vContactsItem; set => this.Set("vContactsItem", ref _vContactsItem, value); }
        public bool bMoreBlacklist { get => _bMoreBlacklist; set => this.Set("bMoreBlacklist", ref _bMoreBlacklist, value); }
        public ObservableCollection<ZENROLIX.Model.BlacklistItem> vBlacklistItem { get => _vBlacklistItem; set => this.Set("vBlacklistItem", ref _vBlacklistItem, value); }
        public SearchResult eSearchResult { get => _eSearchResult; set => this.Set("eSearchResult", ref _eSearchResult, value); }
        public ObservableCollection<ZENROLIX.Model.ContactsItem> vSearchAnchorItem { get => _vSearchAnchorItem; set => this.Set("vSearchAnchorItem", ref _vSearchAnchorItem, value); }
        public ZENROLIX.Convert.ReceiveMode eReceiveMode { get => _eReceiveMode; set => this.Set("eReceiveMode", ref _eReceiveMode, value); }
        public string sReceSetting { get => _sReceSetting; set => this.Set("sReceSetting", ref _sReceSetting, value); }
        public List<ZENROLIX.Model.ContactsItem> lsSearchUser { get => _lsSearchUser; set => this.Set("lsSearchUser", ref _lsSearchUser, value); }
        public ObservableCollection<ZENROLIX.Model.ContactsItem> vSearchUserItem { get => _vSearchUserItem; set => this.Set("vSearchUserItem", ref _vSearchUserItem, value); }
        public string sTips { get => _sTips; set => this.Set("sTips", ref _sTips, value); }
        public bool bShowSubscribeTips { get => _bShowSubscribeTips; set => this.Set("bShowSubscribeTips", ref _bShowSubscribeTips, value); }
        public bool bShowMaskLayout { get => _bShowMaskLayout; set => this.Set("bShowMaskLayout", ref _bShowMaskLayout, value); }
        public bool bLogin { get => _bLogin; set => this.Set("bLogin", ref _bLogin, value); }
        public string sSelfAvatar { get => _sSelfAvatar; set => this.Set("sSelfAvatar", ref _sSelfAvatar, value); }
        public ZENROLIX.Model.MsgSession officialMsg { get => _officialMsg; set => this.Set("officialMsg", ref _officialMsg, value); }
        public ZENROLIX.Model.MsgSession systemMsg { get => _systemMsg; set => this.Set("systemMsg", ref _systemMsg, value); }
    }
}
