/*
 * Holds one level task for display: its id, title, tag, button text, task type, jump URL, finished
 * and received flags, and prize list. TaskId, TaskType and bGenerateQrCode are plain members that
 * bypass the base Set helper, while the rest are written through it.
 */
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.Person.Module.LevelTitle.Model
{
    public class UserTaskItemInfo : ViewModelBase
    {
        public int TaskId { get; set; }

        private string _title = "";

        public string Title
        {
            get => _title;
            set => Set(() => Title, ref _title, value);
        }

        private string _tag = "";

        public string Tag
        {
            get => _tag;
            set => Set(() => Tag, ref _tag, value);
        }

        private string _btnText = "";

        public string ButtonText
        {
            get => _btnText;
            set => Set(() => ButtonText, ref _btnText, value);
        }

        /// <summary>
        /// 0默认  1进入直播间  2进入下次直播
        /// </summary>
        public int TaskType { get; set; }

        private bool _isFinished;

        public bool IsFinished
        {
            get => _isFinished;
            set => Set(() => IsFinished, ref _isFinished, value);
        }

        private string _jumpUrl = "";

        public string JumpUrl
        {
            get => _jumpUrl;
            set => Set(() => JumpUrl, ref _jumpUrl, value);
        }

        private bool _isReceived;

        public bool IsReceived
        {
            get => _isReceived;
            set => Set(() => IsReceived, ref _isReceived, value);
        }

        /// <summary>
        /// Starts empty, so the prize list can be enumerated before any award is added.
        /// </summary>
        private ObservableCollection<UserLevelTaskPrize> _awardInfo = new();

        public ObservableCollection<UserLevelTaskPrize> AwardInfo
        {
            get => _awardInfo;
            set => Set(() => AwardInfo, ref _awardInfo, value);
        }

        /// <summary>
        /// A public field rather than a property, so it defaults to false and cannot serve as a WPF
        /// binding source.
        /// </summary>
        public bool bGenerateQrCode;
    }
}
