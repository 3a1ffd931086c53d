/*
 * Navigation configuration made of named classes, each holding a list of games, plus a hash
 * string. Game items raise change notifications through Set whenever their id, sort id or name
 * changes. The ids default to -1 until they are assigned.
 */
using System.Collections.Generic;

namespace DaldeVio.NavLayout.Model
{
    public class NaviStruct
    {
        public class GameItem : BelvaTra.UI.ViewModelBase
        {
            private int _iGameId = -1;
            private int _iSordId = -1;
            private string _sGameName = "";

            public int iGameId
            {
                get => _iGameId;
                set => Set("iGameId", ref _iGameId, value);
            }

            public int iSordId
            {
                get => _iSordId;
                set => Set("iSordId", ref _iSordId, value);
            }

            public string sGameName
            {
                get => _sGameName;
                set => Set("sGameName", ref _sGameName, value);
            }
        }

        public class ClassItem
        {
            public string sCalssName { get; set; }
            public List<GameItem> vGames { get; set; }
        }

        public string sJsonNavicfgMD5 { get; set; } = "";
        /// <summary>
        /// Starts as null until assigned, unlike the hash string, which defaults to empty.
        /// </summary>
        public List<ClassItem> vClasses { get; set; }
    }
}
