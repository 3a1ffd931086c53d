/*
 * Holds one chat message row: its sender, content and report count. Only IsForbided raises change
 * notifications through ViewModelBase.Set, so bound views refresh only when that flag changes.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    internal class RMessageModel : ViewModelBase
    {
        public long SenderUid { get; set; }

        public string SenderNick { get; set; } = ""; //发送者昵称

        public string sContent { get; set; } = ""; //发送消息内容

        /// <summary>
        /// The report count is kept as text and starts at "0".
        /// </summary>
        public string ReportedCount { get; set; } = "0";//被举报数

        private bool _isForbided = false;

        public bool IsForbided
        { 
            get
            {
                return this._isForbided;
            }
            set
            {
                this.Set<bool>("IsForbided", ref this._isForbided, value);
            }
        }

    }
}
