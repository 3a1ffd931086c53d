/*
 * Keeps one shared list of blocked keywords, stored in lower case, and reports whether a piece of
 * text contains any of them. SetBulletScreenFilterKeywords replaces the whole list and
 * IsContainKeyword scans it. Both methods take the same lock, so a scan never runs while the list
 * is half rebuilt.
 */
using System.Collections.Generic;

namespace Zenterix.PlayerModel.VideoFunc
{
    public class BulletScreenFilterKeywords
    {
        private static BulletScreenFilterKeywords _instance = null;
        /// <summary>
        /// Creates the instance on the first call and returns the stored one on later calls.
        /// </summary>
        static public BulletScreenFilterKeywords Instance()
        {
            if (_instance == null)
                _instance = new BulletScreenFilterKeywords();
            return _instance;
        }

        private object _lock = new object();
        private List<string> _vBlockwordList = new List<string>();

        /// <summary>
        /// Passing null clears the list just as an empty list does, so either one turns filtering
        /// off.
        /// </summary>
        public void SetBulletScreenFilterKeywords(List<string> vKeywordList)
        {
            lock (_lock)
            {
                if (vKeywordList != null)
                {
                    _vBlockwordList.Clear();
                    foreach (string item in vKeywordList)
                    {
                        _vBlockwordList.Add(item.ToLower());
                    }
                }
                else
                {
                    _vBlockwordList.Clear();
                }
            }
        }

        public bool IsContainKeyword(string sContent)
        {
            bool ret = false;
            string wContent = sContent.ToLower();

            lock (_lock)
            {
                foreach (string item in _vBlockwordList)
                {
                    // This is a plain substring test on lower-cased text. For example, with the
                    // keyword "abc", the content "XABCY" becomes "xabcy" and IndexOf returns 1, so
                    // the method returns true.
                    if (wContent.IndexOf(item) >= 0)
                    {
                        ret = true;
                        break;
                    }
                }
            }

            return ret;
        }
    }

}
