/*
 * Defines the data shapes used by the user card package API: wrappers that carry an ArrayList back
 * to the caller, a listen request made of a callback name plus options, and a per-item count
 * record. The listen request is the type the API fills from the request text with JsonConvert. The
 * count record can also build a fixed list of sample entries.
 */
using System;
using System.Collections;
using Newtonsoft.Json;
using CefSharp;
using SynoTec.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.Util;

namespace SynoTec.MiniProgram.Api.ClientApi.Parameters
{
    class UserCardItemCountLists
    {
        /// <summary>
        /// Holds the list exactly as the card package manager returns it; the element types are not
        /// checked here.
        /// </summary>
        public ArrayList vUserCardItemCountLists { get; set; }
    }
    class UserCardListsInfo
    {
        public ArrayList aryList { get; set; }

        /// <summary>
        /// Each instance gets its own condition, built with a span of 500 milliseconds.
        /// </summary>
        public IntervalCondition UpdateInternal = new IntervalCondition(TimeSpan.FromMilliseconds(500));
     
    }
    public class UserCardOption
    {
        public string key { get; set; }

        public string callback { get; set; }
    }
    /// <summary>
    /// Only cbName is read when a listener is registered; options is filled from the request but
    /// not used there.
    /// </summary>
    public class UserCardListen
    {
        public string cbName { get; set; }

        public UserCardOption options { get; set; }
    }
    class CardItemCountInfo
    {
        public Int64 iItemType { get; set; }
        public Int64 iItemCount { get; set; }
        public Int64 iExpireCount { get; set; }

        /// <summary>
        /// Builds ten records: entry i has iItemType i*100, so i=3 gives 300, and every entry has a
        /// count and expire count of 100.
        /// </summary>
        public static ArrayList MakeTestData()
        {
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < 10; i++)
            {
                CardItemCountInfo cardItemCountInfo = new CardItemCountInfo()
                {
                    iItemType = i * 100,
                    iItemCount = 100,
                    iExpireCount = 100
                };

                arrayList.Add(cardItemCountInfo);
            }

            return arrayList;
        }
    }
}
