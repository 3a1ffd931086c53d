/*
 * Holds one seat invitation for InviteWindow. InviteWindow counts lExposeTime down by one each
 * second and calls Clear after the invitation is answered.
 */
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.ViewModel
{
    public class OfferSeatInvitationNotice : ViewModelBase
    {
        public string sInvitationId { get; set; } = "";

         /// <summary>
         /// These ids are plain auto-properties and raise no change notification, unlike sNotice,
         /// lExposeTime, sTitle and sBackgroundUrl, which go through Set.
         /// </summary>
         public long lSenderUid { get; set; }
         public long lPid { get; set; }
         public long lInvitationUid { get; set; }
        private string _sNotice = "";
        public string sNotice
        {
            get => _sNotice;
            set => Set(nameof(sNotice), ref _sNotice, value);
        }
        
        private long _lExposeTime;
        public long lExposeTime
        {
            get => _lExposeTime;
            // Each timer tick in InviteWindow writes this value, so a binding to it sees the
            // countdown change.
            set => Set(nameof(lExposeTime), ref _lExposeTime, value);
        }
        
        private string _sTitle = "";
        public string sTitle
        {
            get => _sTitle;
            set => Set(nameof(sTitle), ref _sTitle, value);
        }
        
        private string _sBackgroundUrl = "";
        public string sBackgroundUrl
        {
            get => _sBackgroundUrl;
            set => Set(nameof(sBackgroundUrl), ref _sBackgroundUrl, value);
        }

        /// <summary>
        /// Resets the ids to 0 or empty and the texts to empty. lExposeTime becomes 0, while
        /// sBackgroundUrl keeps its value.
        /// </summary>
        public  void Clear()
        {
            sInvitationId = "";
            lSenderUid = 0;
            lPid = 0;
            lInvitationUid = 0;
            sNotice = "";
            sTitle = "";
            lExposeTime = 0;

        }


    }
}
