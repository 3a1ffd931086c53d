using System;

namespace Zenterix.WatchPageEx.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// The room's streamer's avatar, from the profile StartBeginLiving is given.
        /// </summary>
        public string sAvatarImage
        {
            get { return _sAvatarImage; }
            set { Set(nameof(sAvatarImage), ref _sAvatarImage, value); }
        }
        private string _sAvatarImage = "";

        /// <summary>
        /// Set once the private chat entry's exposure is reported, so it is reported once.
        /// </summary>
        public bool bIMShowReportFlag { get; set; }

        /// <summary>
        /// Opens the recommend popup of the info bar's game entry; nothing sets it in the code.
        /// </summary>
        public Action OpenRecommendPopup { get; set; }
    }
}
