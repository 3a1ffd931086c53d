/*
 * Bindable tag for the live tag bar. It carries an id, a name, a display name, a color, the type
 * codes read by GamePageTagCtrl, and a list of child tags. Each settable string or int property
 * goes through ViewModelBase.Set under its own name.
 */
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.LivesModel.ViewModel
{
    public class LiveTagItem : ViewModelBase
    {
        public LiveTagItem()
        {
            
        }

        /// <summary>
        /// Serialized filter-tag bytes; tutor tags (iType 3) decode them as ZENTERIX.FilterTag.
        /// </summary>
        public List<byte> vFilterTag { get; set; }

        /// <summary>
        /// Strings start empty rather than null, so bindings and string formatting see "" until
        /// set.
        /// </summary>
        private string _tagId = "";
        public string TagId
        {
            get { return _tagId; }
            set
            {
                Set<string>("TagId", ref _tagId, value);
            }
        }

        private string _tagName = "";
        public string TagName
        {
            get { return _tagName; }
            set
            {
                Set<string>("TagName", ref _tagName, value);
            }
        }

        private string _tagShowName = "";
        /// <summary>
        /// Display text, separate from TagName; GamePageTagCtrl overwrites it with "parent：child"
        /// after a sub-tag is chosen.
        /// </summary>
        public string TagShowName
        {
            get { return _tagShowName; }
            set
            {
                Set<string>("TagShowName", ref _tagShowName, value);
            }
        }

        private string _tagColor = "";
        public string TagColor
        {
            get { return _tagColor; }
            set
            {
                Set<string>("TagColor", ref _tagColor, value);
            }
        }

        private int _tagType;
        /// <summary>
        /// GamePageTagCtrl treats 2 as having child tags that open a popup; any other value
        /// requests the list directly.
        /// </summary>
        public int TagType
        {
            get { return _tagType; }
            set
            {
                Set<int>("TagType", ref _tagType, value);
            }
        }

        /// <summary>
        /// Starts as an empty collection, so the popup can bind to it before any children are
        /// assigned.
        /// </summary>
        private ObservableCollection<LiveTagItem> _vChildTagInfos = new ObservableCollection<LiveTagItem>();
        public ObservableCollection<LiveTagItem> vChildTagInfos
        {
            get { return _vChildTagInfos; }
            set
            {
                Set<ObservableCollection<LiveTagItem>>("vChildTagInfos", ref _vChildTagInfos, value);
            }
        }

        /// <summary>
        /// 转的什么类型的事情
        /// </summary>
        public int iType { get; set; }
    }
}
