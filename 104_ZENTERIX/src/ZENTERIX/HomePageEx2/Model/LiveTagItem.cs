/*
 * Represents a live-stream tag that can nest child tags, forming a tree through vChildTagInfos,
 * which starts as an empty collection so children can be added without a null check. The bindable
 * members pass their own names as strings to Set, so renaming a property means updating that
 * string as well. iType and vFilterTag are plain auto-properties, and vFilterTag starts null.
 */
using BelvaTra.UI;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.HomePageEx2.Model
{
    public class LiveTagItem : ViewModelBase
    {
        private string _tagId = "";
        public string TagId
        {
            get => _tagId;
            set => Set("TagId", ref _tagId, value);
        }

        private string _tagName = "";
        public string TagName
        {
            get => _tagName;
            set => Set("TagName", ref _tagName, value);
        }

        private string _tagShowName = "";
        public string TagShowName
        {
            get => _tagShowName;
            set => Set("TagShowName", ref _tagShowName, value);
        }

        private string _tagColor = "";
        public string TagColor
        {
            get => _tagColor;
            set => Set("TagColor", ref _tagColor, value);
        }

        private int _tagType;
        public int TagType
        {
            get => _tagType;
            set => Set("TagType", ref _tagType, value);
        }

        private ObservableCollection<LiveTagItem> _vChildTagInfos = new ObservableCollection<LiveTagItem>();
        public ObservableCollection<LiveTagItem> vChildTagInfos
        {
            get => _vChildTagInfos;
            set => Set("vChildTagInfos", ref _vChildTagInfos, value);
        }

        public int iType { get; set; }

        public List<byte> vFilterTag { get; set; }
    }
}
