/*
 * Keeps one process-wide list of lower-cased blocked keywords and tests text against it.
 * SetBulletScreenFilterKeywords replaces the whole list, and IsContainKeyword lower-cases the
 * content and reports whether any keyword occurs in it as a substring. Both take the same lock, so
 * a check never sees a half-replaced list.
 */
using Zenterix.WatchFrame.ViewModel;
using ZENTERIX;
using System;
using System.Collections.Generic;

namespace Zenterix.WatchFrame.VideoFunc
{
    public class BulletScreenFilterKeywords
    {
        static BulletScreenFilterKeywords _instance = null;
        private object _lock = new object();
        public static BulletScreenFilterKeywords Instance()
        {
            return _instance ?? (_instance = new BulletScreenFilterKeywords());
        }
        private List<string> _vBlockwordList = new List<string>();
        /// <summary>
        /// A null list clears every keyword, so nothing is blocked afterwards; otherwise the old
        /// entries are dropped before the new ones are copied in lower case.
        /// </summary>
        public void SetBulletScreenFilterKeywords(List<string> vKeywordList)
        {
            lock (_lock)
            {
                if (vKeywordList != null)
                {
                    _vBlockwordList.Clear();
                    foreach (string sKeyWord in vKeywordList)
                    {
                        _vBlockwordList.Add(sKeyWord.ToLower());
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
            bool bIsContain = false;
            string LowerStrContent = sContent.ToLower();
            lock (_lock)
            {
                foreach (string sKeyWord in _vBlockwordList)
                {                  
                    // The match ignores case only because both sides were lowered, and an empty
                    // keyword matches any content, since IndexOf returns 0 for it.
                    int index = LowerStrContent.IndexOf(sKeyWord);
                    if (index >= 0)
                    {
                        bIsContain = true;
                        break;
                    }

                }
            }
            return bIsContain;
        }
    }
}
