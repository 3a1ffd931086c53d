/*
 * Bindable entry in the recent history list holding lPid, lTid, lSid, the game id, nick, game name
 * and avatar. Only ImagePic raises change notifications, so an avatar that loads after the item is
 * shown still updates the view.
 */
using System;
using GalaSoft.MvvmLight;
using System.Windows.Media.Imaging;

namespace Zenterix.HistoryRecord.Model
{
    public class NavItem : ViewModelBase
    {
        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public int iGameId { get; set; }
        
        public String sNick { get; set; } = "";

        public String sGameName { get; set; } = "";

        /// <summary>
        /// This is a field, not a property; NavVM reads it to start the avatar download.
        /// </summary>
        public String sAvatarUri = "";

        public BitmapImage ImagePic
        {
            set
            {
                Set(() => ImagePic, ref _ImagePic, value);
            }
            get
            {
                return _ImagePic;
            }
        }

        private BitmapImage _ImagePic = null;
    }
}
