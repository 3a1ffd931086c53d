/*
 * Two data holders for treasure events: one carries the nicks and names for an award result, the
 * other a user, a presenter and three long ids. Both constructors replace nulls with empty
 * strings, and the second sets the ids to 0.
 */
using System;

namespace Zenterix.WatchFrame.GiftWorldBanner.Model
{
    public class TreasureResultModel
    {
        public string sStarterNick { get; set; }

        public string sTreasureName { get; set; }

        public string sUserNick { get; set; }

        public string sPrizeName { get; set; }

        /// <summary>
        /// Flag for whether the award went to more than one user; it starts false.
        /// </summary>
        public bool bMoreThanOneAwardUsers { get; set; }

        public TreasureResultModel()
        {
            sStarterNick = "";
            sTreasureName = "";
            sUserNick = "";
            sPrizeName = "";
            bMoreThanOneAwardUsers = false;
        }

    }

    public class TreasurePropertyModel
    {
        public String sUserNick { get; set; }

        public String sPresenterNick { get; set; }

        public long lPid { get; set; }

        public long lTid { get; set; }

        public long lSid { get; set; }

        public TreasurePropertyModel()
        {
            sPresenterNick = "";
            sUserNick = "";
            lPid = 0;
            lTid = 0;
            lSid = 0;
        }

    }
}
