/*
 * Keeps the list of matches shown in a single view-model instance that bindings observe. LoadList
 * builds the entries from URLs and swaps in the whole collection, so one "vMatches" change
 * notification refreshes the bound list. Play hands a chosen entry's title and URL to
 * VideoImpl.PlayVod.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using Zenterix.PlayerModel.Model;
using Zenterix.PlayerModel.Ui;

namespace Zenterix.PlayerModel.ViewModel
{
    public class VodListViewModel : INotifyPropertyChanged
    {
        private static VodListViewModel _instance;
        private ObservableCollection<VodListModel> _vMatches = new ObservableCollection<VodListModel>();

        /// <summary>
        /// 比赛列表数据集
        /// </summary>
        public ObservableCollection<VodListModel> vMatches
        {
            get { return _vMatches; }
            set
            {
                _vMatches = value;
                RaisePropertyChanged("vMatches");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 回调接口
        /// </summary>
        public Action<VodListModel> ActPlay;

        public static VodListViewModel Instance
        {
            // The instance is created on first access and the same object is returned afterwards.
            get { return _instance ?? (_instance = new VodListViewModel()); }
        }

        private VodListViewModel()
        {
        }

        public void LoadList(string title, List<string> url_list)
        {
            // A null list returns early and keeps the current entries. An empty list still
            // replaces them with an empty collection.
            if (url_list == null) return;

            var ms = new ObservableCollection<VodListModel>();
            for (int i = 0; i < url_list.Count; i++)
            {
                var model = new VodListModel();
                // Titles are numbered from 1, so title "Final" with two URLs gives "Final 第1场" and
                // "Final 第2场".
                model.MatchTitle = title + string.Format(" 第{0}场", i + 1);
                model.MatchUrl = url_list[i];
                ms.Add(model);
            }
            // Only the first entry starts selected, which matches the window's starting choice of
            // current match.
            if (ms.Count > 0)
                ms[0].IsSelected = true;
            // The new collection goes through the setter so PropertyChanged fires. Adding to the
            // old collection would rely on its own change events instead.
            vMatches = ms;
        }

        internal void Play(VodListModel m)
        {
            VideoImpl.PlayVod(m.MatchTitle, m.MatchUrl);
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
