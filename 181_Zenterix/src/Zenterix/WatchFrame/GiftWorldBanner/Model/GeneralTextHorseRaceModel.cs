/*
 * Holds a display width and a list of news ticker items, with the constructor starting the list
 * empty rather than null.
 */
using System.Collections.Generic;
using ZENTERIX;

namespace Zenterix.WatchFrame.GiftWorldBanner.Model
{
    public class GeneralTextHorseRaceModel
    {
        public int ShowWidth { get; set; }

        public List<NewsTickerItem> itemList { get; set; }

        public GeneralTextHorseRaceModel()
        {
            this.itemList = new List<NewsTickerItem>();
        }

    }
}
