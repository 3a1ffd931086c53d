/*
 * Holds the bullet-screen keyword and user filters and answers whether a message or user id is
 * filtered. Each setter replaces its collection under a lock, then builds a BulletFilterList
 * tagged with the filter type and passes it to ChatViewVM.Instance.SendBulletFilterList. The two
 * query methods read those same stored collections. Keywords are kept lower-cased so matching
 * ignores case, and every method swallows exceptions, so a failing query returns false.
 */
using System;
using System.Collections.Generic;
using Zenterix.ChatView.ViewModel;
using VelreNex.WelriVo;
namespace Zenterix.ChatView.Module.ToolBar.BulletFilter
{
    public class BulletScreenFilterKeywordsHelper
    {
        /// <summary>
        /// Guards the keyword list between SetBulletScreenFilterKeywords and IsContainKeyword; the
        /// user dictionary is locked on itself instead.
        /// </summary>
        private object _lock = new object();

        private List<string> _vBlockwordList = new List<string>();

        private Dictionary<long, string> _vUserInfoList = new Dictionary<long, string>();

        public void SetBulletScreenFilterKeywords(List<string> vKeywordList)
        {
            try
            {
                lock (_lock)
                {
                    // Base64 of each keyword's UTF-8 bytes, built from the original text rather
                    // than the lower-cased form; it stays empty when the input is null.
                    List<string> vEncodeList = new List<string>();
                    if (vKeywordList != null)
                    {
                        _vBlockwordList.Clear();
                        foreach (var s in vKeywordList)
                        {
                            _vBlockwordList.Add(s.ToLower());
                            var bytes = System.Text.Encoding.UTF8.GetBytes(s);
                            vEncodeList.Add(Convert.ToBase64String(bytes));
                        }
                    }
                    else
                    {
                        _vBlockwordList.Clear();
                    }

                    var bulletFilterList = new BulletFilterList();
                    bulletFilterList.iType = (int)BulletFilterType.Keyword;
                    bulletFilterList.vBlockwordList = _vBlockwordList;
                    bulletFilterList.vEncodeList = vEncodeList;
                    ChatViewVM.Instance.SendBulletFilterList(bulletFilterList);
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the first stored keyword, in list order, found in the lower-cased content; e.g.
        /// keywords "Spam" and "Ad" with content "Buy ADS" give keys "ad" and true. Null content
        /// throws inside the try, leaving false and an empty keys.
        /// </summary>
        public bool IsContainKeyword(string sContent, out string keys)
        {
            bool bContain = false;
            keys = "";
            try
            {
                var mMsg = sContent.ToLower();
                lock (_lock)
                {
                    foreach (var s in _vBlockwordList)
                    {
                        if (mMsg.IndexOf(s) >= 0)
                        {
                            keys = s;
                            bContain = true;
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
            return bContain;
        }
        public void SetBulletScreenFilterUserList(Dictionary<long, string> vUserList)
        {
            try
            {
                lock (_vUserInfoList)
                {
                    // A null list clears the filter; otherwise the dictionary is replaced by a
                    // copy, so later changes to the caller's dictionary are not seen.
                    if (vUserList != null)
                    {
                        _vUserInfoList.Clear();
                        _vUserInfoList = new Dictionary<long, string>(vUserList);
                    }
                    else
                    {
                        _vUserInfoList.Clear();
                    }
                    var bulletFilterList = new BulletFilterList();
                    bulletFilterList.iType = (int)BulletFilterType.UserName;
                    bulletFilterList.vUserInfoList = _vUserInfoList;
                    ChatViewVM.Instance.SendBulletFilterList(bulletFilterList);
                }

            }
            catch
            {

            }
        }
        public bool IsInFilterUserList(long uid)
        {
            try
            {
                lock (_vUserInfoList)
                {
                    // Exact match on user id only; the names stored as values are not consulted.
                    return _vUserInfoList.ContainsKey(uid);
                }
            }
            catch
            {

            }
            return false;
        }
    }
}
