/*
 * Builds an in-memory search index over channel names and answers keyword queries against it. For
 * each channel, _GenerateSearchKeyInfoList makes up to three search keys: the lowered name, a
 * full-pinyin key with its allowed match positions, and a pinyin-initials key. The two public
 * entry points share _vSearchInfoList under _objLock. InitSearchInfoList rebuilds the index on a
 * thread-pool thread, and SearchChannelByKeyword scans it. A search made before the rebuild has
 * run sees the previous contents, or none at all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NPinyin;
using System.Threading;

namespace Zenterix.VideoManagerWindow.Model
{
    /// <summary>
    /// Reached through Instance(). FreeInstance only drops the stored reference, so the next
    /// Instance() call creates a new manager whose index is empty.
    /// </summary>
    class ChannelSearchManager
    {
        private static ChannelSearchManager _instance;

        public static ChannelSearchManager Instance()
        {
            return _instance ?? (_instance = new ChannelSearchManager());
        }

        public static void FreeInstance()
        {
            if (_instance != null)
            {
                _instance = null;
            }
        }

        public class ChannelBaseInfo
        {
            public string sChannelId = "";
            public string sChannelName = "";
        }

        /// <summary>
        /// One searchable form of a channel name.
        /// </summary>
        private class SearchKeyInfo
        {
            public string sSearchKey = "";//搜索关键词：原名称、全拼或拼音首字母

            //拼音关键词中每个音节（或连续 ascii 字符段）的起始位置，命中位置必须是其中之一
            //为空时（原名称、首字母）任意位置命中均可
            public Dictionary<int, int> vIndexList = new Dictionary<int, int>();

            /// <summary>
            /// Finds the keyword anywhere when vIndexList is empty; otherwise some occurrence must
            /// start on a recorded boundary. For the name "ab" followed by one Chinese character
            /// whose pinyin is "zhong", the key is "abzhong" with boundaries {0, 2}. "zh" matches
            /// at 2; "hong" is found only at 3 and fails.
            /// </summary>
            public bool IsMatchKey(string keyword)
            {
                int pos = sSearchKey.IndexOf(keyword);
                if (pos < 0)
                    return false;
                if (vIndexList.Count <= 0)
                    return true;
                // Walks every occurrence of the keyword in turn, because the first hit may fall
                // mid-syllable while a later one starts on a boundary.
                while (pos >= 0)
                {
                    if (vIndexList.ContainsKey(pos))
                        return true;
                    pos = sSearchKey.IndexOf(keyword, pos + 1);
                }
                return false;
            }
        }

        private class SearchInfo
        {
            public ChannelBaseInfo objBaseInfo = new ChannelBaseInfo();
            public List<SearchKeyInfo> vSearchKeyInfoList = new List<SearchKeyInfo>();

            /// <summary>
            /// A channel matches when any of its keys matches; the order of the keys only changes
            /// how early the loop can stop.
            /// </summary>
            public bool IsMatchKeyword(string keyword)
            {
                foreach (SearchKeyInfo info in vSearchKeyInfoList)
                {
                    if (info.IsMatchKey(keyword))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Trims and lowers the keyword so it compares with the lowered keys. An all-blank keyword
        /// returns an empty list without taking the lock.
        /// </summary>
        public List<ChannelBaseInfo> SearchChannelByKeyword(string sKeyword)
        {
            List<ChannelBaseInfo> vRet = new List<ChannelBaseInfo>();
            string keyword = sKeyword.Trim().ToLower();
            if (keyword.Length <= 0)
                return vRet;
            // Held for the whole scan, so a search waits for a rebuild in progress to finish
            // instead of seeing a partial list.
            lock (_objLock)
            {
                foreach (SearchInfo info in _vSearchInfoList)
                {
                    if (info.IsMatchKeyword(keyword))
                    {
                        // Returns the stored ChannelBaseInfo instance itself, so every search that
                        // hits the same channel yields that same object.
                        vRet.Add(info.objBaseInfo);
                    }
                }
            }
            return vRet;
        }

        /// <summary>
        /// Returns at once; the rebuild happens later on a pool thread, and the list is passed in
        /// as the work item's state.
        /// </summary>
        public void InitSearchInfoList(List<ChannelBaseInfo> vChannelInfoList)
        {
            ThreadPool.QueueUserWorkItem((thObj) =>
            {
                try
                {
                    List<ChannelBaseInfo> vInfoList = thObj as List<ChannelBaseInfo>;
                    if (vInfoList == null)
                        return;
                    lock (_objLock)
                    {
                        // Clears and refills under one lock hold, so searches see either the old
                        // index or the complete new one. An exception partway through ends the
                        // rebuild, keeping only the channels added so far.
                        _vSearchInfoList.Clear();
                        foreach (ChannelBaseInfo channel_info in vInfoList)
                        {
                            // Names that are blank after trimming are left out of the index. The
                            // stored display name keeps its original case and spacing.
                            string trim_name = channel_info.sChannelName.Trim().ToLower();
                            if (trim_name.Length <= 0)
                                continue;
                            List<SearchKeyInfo> vSearchList = _GenerateSearchKeyInfoList(trim_name);
                            SearchInfo info = new SearchInfo();
                            info.vSearchKeyInfoList = vSearchList;
                            info.objBaseInfo.sChannelId = channel_info.sChannelId;
                            info.objBaseInfo.sChannelName = channel_info.sChannelName;
                            _vSearchInfoList.Add(info);
                        }
                    }
                }
                catch (Exception)
                {
                    //ignore
                }
            }, vChannelInfoList);
        }

        /// <summary>
        /// Always returns the original-name key first. If an exception is thrown after that, the
        /// catch returns whatever keys have been added so far.
        /// </summary>
        private List<SearchKeyInfo> _GenerateSearchKeyInfoList(string sText)
        {
            List<SearchKeyInfo> vRet = new List<SearchKeyInfo>();
            string lower_txt = sText.ToLower();
            SearchKeyInfo base_info = new SearchKeyInfo();
            base_info.sSearchKey = lower_txt;
            vRet.Add(base_info);
            try
            {
                string no_pinyin_ascii = "";
                SearchKeyInfo pinyin_info = new SearchKeyInfo();
                for (int index = 0; index < lower_txt.Length; index++)
                {
                    string letter = lower_txt.Substring(index, 1);
                    // A character that encodes to a single byte in the system default encoding is
                    // treated as plain text and kept as is; any other character is converted to
                    // pinyin.
                    byte[] sarry = Encoding.Default.GetBytes(letter);
                    if (sarry.Length == 1)
                    {
                        //ascii 字符，先暂存，再整段接到全拼的尾部
                        no_pinyin_ascii += letter;
                        continue;
                    }
                    // Moves the buffered plain-text run into the key before the next syllable,
                    // recording where that run starts as an allowed match position.
                    if (no_pinyin_ascii.Length > 0)
                    {
                        pinyin_info.vIndexList.Add(pinyin_info.sSearchKey.Length, 0);
                        pinyin_info.sSearchKey += no_pinyin_ascii;
                        no_pinyin_ascii = "";
                    }
                    string pinyin = Pinyin.GetPinyin(letter);
                    pinyin = pinyin.ToLower();
                    // Each syllable's start offset becomes a boundary, so a keyword has to begin
                    // at a syllable start, not in the middle of one.
                    pinyin_info.vIndexList.Add(pinyin_info.sSearchKey.Length, 0);
                    pinyin_info.sSearchKey += pinyin;
                }
                // Moves a plain-text run that ends the name into the key, with its own boundary.
                if (no_pinyin_ascii.Length > 0)
                {
                    pinyin_info.vIndexList.Add(pinyin_info.sSearchKey.Length, 0);
                    pinyin_info.sSearchKey += no_pinyin_ascii;
                }
                vRet.Add(pinyin_info);
                // The initials key has no boundaries, so any substring of it matches.
                string pinyin_init = Pinyin.GetInitials(lower_txt);//直接取拼音首字母
                pinyin_init = pinyin_init.ToLower();
                SearchKeyInfo ini_info = new SearchKeyInfo();
                ini_info.sSearchKey = pinyin_init;
                vRet.Add(ini_info);
            }
            catch (Exception)
            {
                //ignore
            }
            return vRet;
        }

        private object _objLock = new object();
        List<SearchInfo> _vSearchInfoList = new List<SearchInfo>();
    }
}
