using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zenterix.VideoManagerWindow.Model;

namespace Zenterix.VideoManagerWindow.ViewModel
{
    /// <summary>
    /// View model of the manuscript edit window: one instance while the window is open.
    /// </summary>
    public class ManuScriptEditViewModel : ViewModelBase
    {
        public enum LabelItemType
        {
            kItem,
            kInputEditor,
        }

        public class LabelListItemInfo : ViewModelBase
        {
            public LabelItemType eItemType { get; set; } = LabelItemType.kItem;

            public string sLabelName { get; set; } = "";
        }

        public class ChannelInfoItem : ViewModelBase
        {
            public string sChannelId { get; set; } = "";

            public string sChannelName { get; set; } = "";

            public List<string> vRecommendLabels { get; set; } = new List<string>();
        }

        public class ChannelClassInfo : ViewModelBase
        {
            public string sChannelClassName { get; set; } = "";

            public ObservableCollection<ChannelInfoItem> vChannelList { get; set; } = new ObservableCollection<ChannelInfoItem>();
        }

        public class ThirdPartyAccountInfo : ViewModelBase
        {
            public RALVAZA.ThirdAuthBindInfo accountInfo { get; set; }

            public bool bIsSelected
            {
                get => _bIsSelected;
                set => Set(nameof(bIsSelected), ref _bIsSelected, value);
            }
            private bool _bIsSelected = false;
        }

        private VideoNetService.ManuScriptInfo _editInfo = new VideoNetService.ManuScriptInfo();
        private ObservableCollection<ChannelClassInfo> _vAllChannelClassList = new ObservableCollection<ChannelClassInfo>();

        public Window CurrentEditWindow { get; set; }

        /// <summary>
        /// Called with the new recommended tags whenever the chosen channel changes.
        /// </summary>
        public Action<List<string>> UpdateRecommendLabelListAction { get; set; }

        public string sTitle
        {
            get => _sTitle;
            set => Set(nameof(sTitle), ref _sTitle, value);
        }
        private string _sTitle = "";

        public string sDescription
        {
            get => _sDescription;
            set => Set(nameof(sDescription), ref _sDescription, value);
        }
        private string _sDescription = "";

        public string sCoverPath
        {
            get => _sCoverPath;
            set => Set(nameof(sCoverPath), ref _sCoverPath, value);
        }
        private string _sCoverPath = "";

        public string sFromUrl
        {
            get => _sFromUrl;
            set => Set(nameof(sFromUrl), ref _sFromUrl, value);
        }
        private string _sFromUrl = "";

        public VideoNetService.ManuScriptSourceTye eSourceType
        {
            get => _eSourceType;
            set => Set(nameof(eSourceType), ref _eSourceType, value);
        }
        private VideoNetService.ManuScriptSourceTye _eSourceType = VideoNetService.ManuScriptSourceTye.kUnknow;

        public bool bShowLeftButton
        {
            get => _bShowLeftButton;
            set => Set(nameof(bShowLeftButton), ref _bShowLeftButton, value);
        }
        private bool _bShowLeftButton = false;

        public bool bShowRightButton
        {
            get => _bShowRightButton;
            set => Set(nameof(bShowRightButton), ref _bShowRightButton, value);
        }
        private bool _bShowRightButton = false;

        public ObservableCollection<ChannelClassInfo> vChannelClassList
        {
            get => _vChannelClassList;
            set => Set(nameof(vChannelClassList), ref _vChannelClassList, value);
        }
        private ObservableCollection<ChannelClassInfo> _vChannelClassList = new ObservableCollection<ChannelClassInfo>();

        public ChannelInfoItem SelectedChannel
        {
            get => _selectedChannel;
            set
            {
                Set(nameof(SelectedChannel), ref _selectedChannel, value);
                _UpdateRecommendLabelList(value);
            }
        }
        private ChannelInfoItem _selectedChannel = null;

        public ObservableCollection<LabelListItemInfo> vLabelItemList
        {
            get => _vLabelItemList;
            set => Set(nameof(vLabelItemList), ref _vLabelItemList, value);
        }
        private ObservableCollection<LabelListItemInfo> _vLabelItemList = new ObservableCollection<LabelListItemInfo>();

        public ObservableCollection<LabelListItemInfo> vRecommendLabelItemList
        {
            get => _vRecommendLabelItemList;
            set => Set(nameof(vRecommendLabelItemList), ref _vRecommendLabelItemList, value);
        }
        private ObservableCollection<LabelListItemInfo> _vRecommendLabelItemList = new ObservableCollection<LabelListItemInfo>();

        /// <summary>
        /// Fills the pages from the video being edited; its tags are the comma-joined sLabels.
        /// </summary>
        public void InitInfo(VideoNetService.ManuScriptInfo info)
        {
            _editInfo = info;
            sTitle = info.sTitle;
            sDescription = info.sDescription;
            sCoverPath = info.sCoverPath;
            sFromUrl = info.sFromUrl;
            eSourceType = info.eSourceType;
            vLabelItemList.Clear();
            foreach (string sLabel in (info.sLabels ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DoAddLabelItem(sLabel);
            }
            _vAllChannelClassList = VideoNetServiceImpl.Instance().GetChannelList();
            vChannelClassList = _vAllChannelClassList;
            foreach (ChannelClassInfo channelClass in _vAllChannelClassList)
            {
                ChannelInfoItem channel = channelClass.vChannelList.FirstOrDefault(c => c.sChannelId == info.sChannelId);
                if (channel != null)
                {
                    SelectedChannel = channel;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows one group holding the channels whose name, pinyin or initials match.
        /// </summary>
        public void SearchChannel(string sKeyword)
        {
            ChannelClassInfo result = new ChannelClassInfo() { sChannelClassName = sKeyword };
            foreach (ChannelSearchManager.ChannelBaseInfo info in ChannelSearchManager.Instance().SearchChannelByKeyword(sKeyword))
            {
                ChannelInfoItem channel = _vAllChannelClassList.SelectMany(c => c.vChannelList).FirstOrDefault(c => c.sChannelId == info.sChannelId);
                result.vChannelList.Add(channel ?? new ChannelInfoItem() { sChannelId = info.sChannelId, sChannelName = info.sChannelName });
            }
            vChannelClassList = new ObservableCollection<ChannelClassInfo>() { result };
        }

        public void ResetChannelList()
        {
            vChannelClassList = _vAllChannelClassList;
        }

        public void DoAddLabelItem(string sLabel)
        {
            string sRefine = sLabel.Trim();
            if (sRefine.Length <= 0 || vLabelItemList.Any(l => l.sLabelName == sRefine))
                return;
            vLabelItemList.Add(new LabelListItemInfo() { eItemType = LabelItemType.kItem, sLabelName = sRefine });
        }

        public void DeleteLastLabelItem()
        {
            LabelListItemInfo last = vLabelItemList.LastOrDefault(l => l.eItemType == LabelItemType.kItem);
            if (last != null)
                vLabelItemList.Remove(last);
        }

        /// <summary>
        /// The manuscript as edited, for the server and for the third-party account views.
        /// </summary>
        public VideoNetService.ManuScriptInfo GenerateZenterixAccountScript()
        {
            VideoNetService.ManuScriptInfo info = new VideoNetService.ManuScriptInfo();
            info.sVid = _editInfo.sVid;
            info.sClipId = _editInfo.sClipId;
            info.sTitle = sTitle;
            info.sDescription = sDescription;
            info.sCoverPath = sCoverPath;
            info.sFromUrl = sFromUrl;
            info.eSourceType = eSourceType;
            info.sChannelId = SelectedChannel?.sChannelId ?? _editInfo.sChannelId;
            foreach (LabelListItemInfo label in vLabelItemList)
            {
                if (label.eItemType != LabelItemType.kItem)
                    continue;
                info.vLabelStringList.Add(label.sLabelName);
            }
            info.sLabels = string.Join(",", info.vLabelStringList);
            return info;
        }

        private void _UpdateRecommendLabelList(ChannelInfoItem channel)
        {
            List<string> vList = channel?.vRecommendLabels ?? new List<string>();
            vRecommendLabelItemList = new ObservableCollection<LabelListItemInfo>(
                vList.Select(s => new LabelListItemInfo() { eItemType = LabelItemType.kItem, sLabelName = s }));
            UpdateRecommendLabelListAction?.Invoke(vList);
        }

        private static ManuScriptEditViewModel _instance = null;

        public static ManuScriptEditViewModel Instance()
        {
            return _instance ?? (_instance = new ManuScriptEditViewModel());
        }

        public static void FreeInstance()
        {
            _instance = null;
        }
    }
}
