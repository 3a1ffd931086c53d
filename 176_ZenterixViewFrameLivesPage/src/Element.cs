/*
 * Holds bindable view-model data: rows of three banners, and a tree of tags. Both classes derive
 * from MvvmLight's ViewModelBase and route every property setter except iIndex through Set, so WPF
 * bindings are told when a value changes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using ZENTERIX;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Zenterix.ViewFrame.LivesPage
{
    /// <summary>
    /// Groups three BannerItem slots with an iIndex; iIndex is a plain auto-property, so changing
    /// it raises no change notification.
    /// </summary>
    public class GameBannerItem : ViewModelBase
    {
        public int iIndex { get; set; }
        private BannerItem _item0;
        private BannerItem _item1;
        private BannerItem _item2;
        public BannerItem Item0
        {
            get { return _item0; }
            set
            {
                // Set compares the new value with _item0 and only assigns it and raises
                // PropertyChanged for Item0 when they differ, so assigning the same instance again
                // does nothing.
                Set(() => Item0, ref _item0, value);
            }
        }
        public BannerItem Item1
        {
            get { return _item1; }
            set
            {
                Set(() => Item1, ref _item1, value);
            }
        }
        public BannerItem Item2
        {
            get { return _item2; }
            set
            {
                Set(() => Item2, ref _item2, value);
            }
        }
    }
    public class LiveTagItem : ViewModelBase
    {
        /// <summary>
        /// The string fields start as empty strings rather than null, so bound text reads as blank
        /// before data is set.
        /// </summary>
        private string _tagId = "";
        private string _tagName = "";
        private string _tagShowName = "";
        private string _tagColor = "";
        private int _tagType = 0;
        public string TagId
        {
            get { return _tagId; }
            set
            {
                Set(() => TagId, ref _tagId, value);
            }
        }
        public string TagName
        {
            get { return _tagName; }
            set
            {
                Set(() => TagName, ref _tagName, value);
            }
        }
        public string TagShowName
        {
            get { return _tagShowName; }
            set
            {
                Set(() => TagShowName, ref _tagShowName, value);
            }
        }
        public string TagColor
        {
            get { return _tagColor; }
            set
            {
                Set(() => TagColor, ref _tagColor, value);
            }
        }
        public int TagType
        {
            get { return _tagType; }
            set
            {
                Set(() => TagType, ref _tagType, value);
            }
        }
        /// <summary>
        /// The collection exists from construction, so children can be added without a null check.
        /// Adding or removing children raises the collection's own CollectionChanged, while
        /// replacing the whole collection raises PropertyChanged for vChildTagInfos. Because
        /// children are LiveTagItem too, tags can nest to any depth.
        /// </summary>
        private ObservableCollection<LiveTagItem> _vChildTagInfos = new ObservableCollection<LiveTagItem>();
        public ObservableCollection<LiveTagItem> vChildTagInfos
        {
            get { return _vChildTagInfos ; }
            set
            {
                Set(() => vChildTagInfos, ref _vChildTagInfos, value);
            }
        }
    }
}
