/*
 * Bindable model for a live-room tip, filled from a BeginLiving message by InsertData. The room
 * fields are copied at once, and the anchor avatar is assigned through a callback from the
 * cache-or-download helper.
 */
using System.Windows.Media.Imaging;
using DaldeVio.Helpers;
using VelreNex.WelriVo;
using BelvaTra.UI;
using Helper = DaldeVio.Helpers.Helper;

namespace DaldeVio.TitleBar.Model
{
    public class LiveRoomTipInfo : ViewModelBase
    {
        /// <summary>
        /// These three are plain auto-properties and raise no change notification, unlike the
        /// properties below.
        /// </summary>
        public long AnchorPid { get; set; }
        public int RoomId { get; set; }
        public int GameId { get; set; }

        private BitmapImage _anchorIcon;
        public BitmapImage AnchorIcon
        {
            get => _anchorIcon;
            set => SetProperty(ref _anchorIcon, value);
        }

        private string _roomName = "";
        public string RoomName
        {
            get => _roomName;
            set => SetProperty(ref _roomName, value);
        }

        private bool _isLive;
        public bool IsLive
        {
            get => _isLive;
            set => SetProperty(ref _isLive, value);
        }

        private bool _isMute;
        public bool IsMute
        {
            get => _isMute;
            set => SetProperty(ref _isMute, value);
        }

        public void InsertData(BeginLiving msg)
        {
            AnchorPid = msg.lPid;
            RoomId = msg.iRoomId;
            // Only an iLiving value of exactly 1 counts as live.
            IsLive = msg.iLiving == 1;
            RoomName = msg.sPNick;
            GameId = msg.iGameId;

            var sImageMd5 = Helper.GetUrlMd5(msg.sAvatarUri,24);
            Helper.GetFileCacheImageOrDownLoad(sImageMd5, msg.sAvatarUri,24, delegate(string key, BitmapImage image)
            {
                // Only an image whose key matches this call's hash is applied.
                if (key == sImageMd5)
                    AnchorIcon = image;
            });
        }
    }
}
