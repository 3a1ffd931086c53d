/*
 * Holds bindable state for one treasure-box task: its id, state, style, image URLs, display time
 * and award list. Most setters go through the base class Set helper, while ResourceType and the
 * MpExtend dictionary bypass it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.Person.Module.LevelTitle.Model
{
    /// <summary>
    /// 财富宝箱参数
    /// </summary>
    public class TrBoxItem : ViewModelBase
    {
        private int _taskId;
        private int _taskState;
        private int _taskStyle;
        /// <summary>
        /// Public field with no initialiser, so it is null until a caller assigns a dictionary.
        /// </summary>
        public Dictionary<string, string> MpExtend;

        public int TaskId
        {
            get { return _taskId; }
            set { Set(() => TaskId, ref _taskId, value); }
        }

        public int TaskState
        {
            get { return _taskState; }
            set { Set(() => TaskState, ref _taskState, value); }
        }

        public int ResourceType { get; set; }

        public int TaskStyle
        {
            get { return _taskStyle; }
            set { Set(() => TaskStyle, ref _taskStyle, value); }
        }

        private string _trBoxUrl = "";

        public string TrBoxUrl
        {
            get { return _trBoxUrl; }
            set { Set(() => TrBoxUrl, ref _trBoxUrl, value); }
        }

        /// <summary>
        /// Starts as an empty collection, so readers can enumerate it without a null check unless a
        /// caller sets it to null.
        /// </summary>
        private ObservableCollection<UserLiveBoxAward> _trBoxAwardInfo = new();

        public ObservableCollection<UserLiveBoxAward> TrBoxAwardInfo
        {
            get { return _trBoxAwardInfo; }
            set { Set(() => TrBoxAwardInfo, ref _trBoxAwardInfo, value); }
        }

        private string _failedImage = "";

        public string FailedImage
        {
            get { return _failedImage; }
            set { Set(() => FailedImage, ref _failedImage, value); }
        }

        /// <summary>
        /// Defaults to a non-empty text value, whereas the other strings here start empty.
        /// </summary>
        private string _trBoxTime = "3分钟";

        public string TrBoxTime
        {
            get { return _trBoxTime; }
            set { Set(() => TrBoxTime, ref _trBoxTime, value); }
        }
    }
}
