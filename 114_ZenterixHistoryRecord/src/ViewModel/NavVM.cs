/*
 * Holds the short list of recently visited entries and the commands its items run. InitData
 * replaces the whole list, and InsertNew moves or adds one entry at the front. Both start avatar
 * downloads through the shared ImageLoader, whose callback sets each NavItem's ImagePic.
 * Collection changes are posted to the UI thread, while bHasRecord is set on the calling thread.
 * NavVideoPlayCmd switches the room to the chosen item, and NavGoHistoryPageCmd asks the host to
 * open the full history page; both also post a click report.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight.Command;
using Zenterix.HistoryRecord.Model;
using Zenterix.HistoryRecord;
using Zenterix.Converter.Utility;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.HistoryRecord.ViewModel
{
    public class NavVM : ViewModelBase
    {
        static NavVM _instance = null;
        static object LockInstance = new object();
        /// <summary>
        /// Double-checked lock: the outer test skips locking once the instance exists, and the
        /// inner test stops two threads racing on first use from each creating one.
        /// </summary>
        internal static NavVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new NavVM();
                    }
                }
            }

            return _instance;
        }

        public ObservableCollection<NavItem> vNavItems
        {
            set
            {
                Set(() => vNavItems, ref _vNavItems, value);
            }
            get { return _vNavItems; }
        }

        /// <summary>
        /// Starts empty rather than null, so InsertNew can search and insert before InitData runs.
        /// </summary>
        private ObservableCollection<NavItem> _vNavItems = new ObservableCollection<NavItem>();

        /// <summary>
        /// Set true when data is loaded or inserted and false on empty input, so the view can tell
        /// whether any history exists.
        /// </summary>
        public bool bHasRecord
        {
            set
            {
                Set(() => bHasRecord, ref _bHasRecord, value);
            }
            get
            {
                return _bHasRecord;
            }
        }

        private bool _bHasRecord = false;

        /// <summary>
        /// Static, so every NavVM shares a single loader.
        /// </summary>
        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();

        internal void InitData(List<NavItem> vNavs)
        {
            try
            {
                // Null or empty input only clears bHasRecord; the current vNavItems is left in
                // place.
                if (vNavs != null && vNavs.Count > 0)
                {
                    bHasRecord = true;
                    // A new collection is built and swapped in whole, so the list changes through
                    // a single property change.
                    ObservableCollection<NavItem> vTemp = new ObservableCollection<NavItem>(vNavs);

                    foreach (NavItem navItem in vNavs)
                    {
                        // Only items with no image and a non-empty avatar URI are downloaded. The
                        // item itself is passed as the callback object so that the result can find
                        // its owner.
                        if (navItem.ImagePic == null)
                        {
                            if (!String.IsNullOrEmpty(navItem.sAvatarUri))
                            {
                                ImageLoader.GenerateImage(navItem.sAvatarUri, 0, 0, navItem, OnImageDownloadFinsih);
                            }
                        }
                    }

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vNavItems = vTemp;
                        }
                        catch 
                        {
                        }
                    });
                }
                else
                {
                    bHasRecord = false;
                }
            }
            catch { }
        }

        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                // Any callback object that is not a NavItem is ignored.
                if (objCallback == null)
                {
                    return;
                }

                NavItem item = objCallback as NavItem;
                if (item == null)
                {
                    return;
                }

                // Goes through the notifying setter, so a bound image updates when the download
                // finishes.
                item.ImagePic = img;
            }
            catch 
            {
            }
        }

        internal void InsertNew(long pid, long tid, long sid, int gameid, String nick, String avatar, String desc, String gamename)
        {
            try
            {
                int iExistIndex = -1;
                // Searches by lPid only. If the match is already first, the method returns without
                // changes and bHasRecord is not touched.
                for (int i = 0; vNavItems != null && i < vNavItems.Count; i++)
                {
                    if (vNavItems[i].lPid == pid)
                    {
                        if (i == 0)
                        {
                            return;
                        }

                        iExistIndex = i;
                        break;
                    }
                }

                NavItem item = null;
                // An entry not yet listed gets a new NavItem, and its avatar download starts
                // before the item is inserted.
                if (iExistIndex == -1)
                {                    
                    item = new NavItem()
                            {
                                lPid = pid,
                                lTid = tid,
                                lSid = sid,
                                iGameId = gameid,
                                sNick = nick,
                                sAvatarUri = avatar,
                                sGameName = gamename
                            };
                    ImageLoader.GenerateImage(item.sAvatarUri, 0, 0, item, OnImageDownloadFinsih); 
                }
                // The index found on the calling thread is used here on the UI thread. An existing
                // item is moved by removing it and reinserting it at index 0.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (iExistIndex != -1)
                        {
                            item = vNavItems.ElementAt(iExistIndex);

                            vNavItems.RemoveAt(iExistIndex);
                        }
                        else if (vNavItems.Count > 3)
                        {
                            // For a new item, index 3 is removed first when more than three
                            // entries exist. Example: with 4 entries, the fourth is dropped and
                            // the new one goes to the front, leaving 4.
                            vNavItems.RemoveAt(3);
                        }
                        if (item != null)
                        {
                            vNavItems.Insert(0, item);
                        }
                    }
                    catch 
                    {
                    }
                });
                bHasRecord = true;
            }
            catch 
            { 
            }
        }

        private RelayCommand<object> _NavVideoPlayCmd = null;
        public RelayCommand<object> NavVideoPlayCmd
        {
            get
            {
                // Created lazily on the first get and then cached, so bindings always receive the
                // same command instance.
                return this._NavVideoPlayCmd ?? (this._NavVideoPlayCmd = new RelayCommand<object>(
                        (object obj) =>
                        {
                            try
                            {
                                NavItem item = obj as NavItem;
                                if (item == null)
                                {
                                    return;
                                }
                                // Switches the room using the item's lPid, lTid and lSid. A
                                // parameter that is not a NavItem does nothing.
                                global::MsgBus.CenterInfo.Instance().SwitchRoom(item.lPid, item.lTid, item.lSid, "");
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LeftColumn/History/Anchor" });
                            }
                            catch (Exception ex) { }
                        }));
            }
        }

        private RelayCommand _NavGoHistoryPageCmd = null;
        public RelayCommand NavGoHistoryPageCmd
        {
            get
            {
                return this._NavGoHistoryPageCmd ?? (this._NavGoHistoryPageCmd = new RelayCommand(
                        () =>
                        {
                            try
                            {
                                // Posts a CommActivity of the history-page type on the local comm
                                // bus. HistoryCtrl's button click runs this same command.
                                global::MsgBus.LocalComm.CommActivity msg = new global::MsgBus.LocalComm.CommActivity { iActivityType = global::MsgBus.LocalComm.CommActivity.ActivityType.kActivityGoPageHistory };
                                global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.kCommActivity, msg);

                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LeftColumn/History/AllHistory" });
                            }
                            catch (Exception ex) { }
                        }));
            }
        }
    }
}
