/*
 * Keeps one shared list of blocked keywords, stored in lower case, and checks text against it
 * without regard to case; SetBulletScreenFilterKeywords replaces the list and IsContainKeyword
 * reads it, both under the same lock.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.ViewFrame.BarrageView
{
    public class BulletScreenFilterKeywords
    {
        private static BulletScreenFilterKeywords _instance;

        public static BulletScreenFilterKeywords Instance()
        {
            // Created lazily on the first call and reused on later calls.
            return _instance ?? (_instance = new BulletScreenFilterKeywords());
        }

        private object _lock = new object();

        private List<string> _vBlockwordList = new List<string>();

        public void SetBulletScreenFilterKeywords(List<string> vKeywordList)
        {
            lock (_lock)
            {
                if (vKeywordList != null)
                {
                    _vBlockwordList.Clear();
                    foreach (var v in vKeywordList)
                    {
                        // Stored lowercased so IsContainKeyword can compare it against lowercased
                        // content.
                        _vBlockwordList.Add(v.ToLower());
                    }
                }
                else
                {
                    // A null list empties the filter, so nothing is flagged afterwards.
                    _vBlockwordList.Clear();
                }
            }
        }

        public bool IsContainKeyword(String sContent)
        {
            bool bIsContain = false;
            var sTemp = sContent.ToLower();
            lock (_lock)
            {
                foreach (var sKey in _vBlockwordList)
                {
                    // Substring match, so the keyword "ab" flags "xABy"; an empty keyword gives
                    // IndexOf 0 and flags every content.
                    if (sTemp.IndexOf(sKey) >= 0)
                    {
                        bIsContain = true;
                        break;
                    }
                }
            } // end lock
            return (bIsContain);
        }
    }
}
