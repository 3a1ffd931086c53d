/*
 * Holds the game-navigation catalogue as classes of games and copies it into fresh objects.
 * GameItem, CategoryItem and ClassItem are bindable items whose Set-backed properties pass their
 * names as strings; GameItem keeps bImageNavi in step with whether sImage is empty.
 * NaviStruct.SetData rebuilds vClasses from a source list, keeping only classes that contain
 * games. Each game is cloned through the GameItem copy constructor, so later edits to the copies
 * leave the source items alone.
 */
using BelvaTra.UI;
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.Model
{
    public class NaviStruct
    {
        public class GameItem : ViewModelBase
        {
            public string sGameNameReal { get; set; } = "";
            /// <summary>
            /// Ids start at -1 and bIsFilter starts true, so a default-constructed item differs
            /// from a zeroed one.
            /// </summary>
            private int _iGameId = -1;
            public int iGameId
            {
                get { return _iGameId; }
                set { Set("iGameId", ref _iGameId, value); }
            }

            private int _iSordId = -1;
            public int iSordId
            {
                get { return _iSordId; }
                set { Set("iSordId", ref _iSordId, value); }
            }
            private string _sGameName = "";
            public string sGameName
            {
                get { return _sGameName; }
                set { Set("sGameName", ref _sGameName, value); }
            }
            private bool _bIsFilter = true;
            public bool bIsFilter
            {
                get { return _bIsFilter; }
                set { Set("bIsFilter", ref _bIsFilter, value); }
            }
            private bool _bUserSelected;
            public bool bUserSelected
            {
                get { return _bUserSelected; }
                set { Set("bUserSelected", ref _bUserSelected, value); }
            }
            private bool _bForced;
            public bool bForced
            {
                get { return _bForced; }
                set { Set("bForced", ref _bForced, value); }
            }
            private string _sImage = "";
            public string sImage
            {
                get { return _sImage; }
                set
                {
                    // bImageNavi is recomputed only when Set returns true; e.g. setting sImage to
                    // "a.png" makes it true, and setting it back to "" makes it false.
                    if (Set("sImage", ref _sImage, value))
                    {
                        if (string.IsNullOrEmpty(value))
                            bImageNavi = false;
                        else
                            bImageNavi = true;
                    }
                }
            }

            private string _sUrls = "";
            public string sUrls
            {
                get { return _sUrls; }
                set { Set("sUrls", ref _sUrls, value); }
            }

            private bool _bImageNavi;
            public bool bImageNavi
            {
                get { return _bImageNavi; }
                set { Set("bImageNavi", ref _bImageNavi, value); }
            }
            private System.Windows.Media.Imaging.BitmapImage _tImage;
            public System.Windows.Media.Imaging.BitmapImage tImage
            {
                get { return _tImage; }
                set { Set("tImage", ref _tImage, value); }
            }

            public GameItem()
            {

            }

            /// <summary>
            /// Copy constructor; data must not be null because SetData reads its fields directly.
            /// </summary>
            public GameItem(GameItem data)
            {
                SetData(data);
            }


            /// <summary>
            /// Reads the source's backing fields and writes through this item's setters, so each
            /// copied value raises this item's notifications. bImageNavi is not copied itself but
            /// recomputed by the sImage setter, and tImage is shared by reference rather than
            /// reloaded.
            /// </summary>
            public void SetData(GameItem data)
            {
                iGameId = data._iGameId;
                iSordId = data._iSordId;
                sGameName = data._sGameName;
                bIsFilter = data._bIsFilter;
                bUserSelected = data._bUserSelected;
                bForced = data._bForced;
                sUrls = data._sUrls;
                sImage = data._sImage;
                tImage = data._tImage;
                sGameNameReal = data.sGameNameReal;
            }
        }
        public class CategoryItem : ViewModelBase
        {
            private int _iCategoryId = -1;
            public int iCategoryId
            {
                get { return _iCategoryId; }
                set { Set("iCategoryId", ref _iCategoryId, value); }
            }

            private string _sCategoryName = "";
            public string sCategoryName
            {
                get { return _sCategoryName; }
                set { Set("sCategoryName", ref _sCategoryName, value); }
            }

            private bool _bIsCheck;
            public bool bIsCheck
            {
                get { return _bIsCheck; }
                set { Set("bIsCheck", ref _bIsCheck, value); }
            }
        }
        public class ClassItem : ViewModelBase
        {
            private string _sClassName = "";
            public string sClassName
            {
                get { return _sClassName; }
                set { Set("sClassName", ref _sClassName, value); }
            }
            /// <summary>
            /// No initializer, so vGames is null until assigned; NaviStruct.SetData skips classes
            /// where it is null or empty.
            /// </summary>
            public List<GameItem> vGames { get; set; }
        }

        public List<ClassItem> vClasses { get; set; }

        /// <summary>
        /// Null or empty input returns without touching vClasses, so an earlier catalogue stays in
        /// place. Otherwise vClasses is replaced, even when it ends up empty because no class had
        /// games.
        /// </summary>
        public void SetData(List<ClassItem> data)
        {
            if (data == null || data.Count <= 0)
                return;

            vClasses = new List<ClassItem>();

            // iAllLen indexes vClasses separately from i because skipped classes add no entry.
            // Example: with three source classes where the second has no games, data[0] goes to
            // vClasses[0], data[2] goes to vClasses[1], and iAllLen ends at 2.
            int iAllLen = 0;

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].vGames != null && data[i].vGames.Count > 0)
                {
                    vClasses.Add(new ClassItem());
                    vClasses[iAllLen].vGames = new List<GameItem>();

                    vClasses[iAllLen].sClassName = data[i].sClassName;
                    for (int iCount = 0; iCount < data[i].vGames.Count; iCount++)
                    {
                        vClasses[iAllLen].vGames.Add(new GameItem(data[i].vGames[iCount]));
                    }
                    iAllLen++;
                }
            }
        }
    }
}
