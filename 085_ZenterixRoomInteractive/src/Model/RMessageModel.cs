/*
 * Bindable record of one audience message: who sent it, its text, how often it was reported and
 * whether it is forbidden.
 */
using BelvaTra.UILibrary.Helper;
using System;

namespace Zenterix.RoomInteractive.Model
{
    //观众发言权限
    public class RMessageModel : ViewModelBase
    {
        private bool _isForbided = false;
       
        public Int64 SenderUid { get; set; }
        public string SenderNick { get; set; } = "";
        public string sContent { get; set; } = "";
        /// <summary>
        /// Only this property goes through the base Set helper; the others are plain
        /// auto-properties.
        /// </summary>
        public bool IsForbided {
            get { return _isForbided; }
            set { Set(ref _isForbided, value); }
        }
        /// <summary>
        /// The report count is kept as text, and it defaults to "0".
        /// </summary>
        public string ReportedCount { get; set; } = "0";
    }
}
