/*
 * View models for the home page category list: one game entry with a name, an id and a selection
 * flag, and one category that holds its games. Properties with a backing field write through the
 * base class Set helper. sName and the game list are plain members that bypass it.
 */
using BelvaTra.UI;

namespace Zenterix.HomePage.Model
{
    public class CategoryGameItemInfo : ViewModelBase
    {
        public string sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                Set(() => sGameName, ref _sGameName, value);
            }
        }
        string _sGameName = "";
        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                Set(() => iGameId, ref _iGameId, value);
            }
        }
        int _iGameId = 0;
        public bool bIsSelected
        {
            get
            {
                return _bIsSelected;
            }
            set
            {
                Set(() => bIsSelected, ref _bIsSelected, value);
            }
        }
        bool _bIsSelected = false;
    }

    public class CategoryItem : ViewModelBase
    {
        public string sName { get; set; } = "";
        public bool bIsChecked
        {
            get
            {
                return _bIsChecked;
            }
            set
            {
                Set(() => bIsChecked, ref _bIsChecked, value);
            }
        }
        bool _bIsChecked = false;

        /// <summary>
        /// GameCategoryManager fills this while it builds the category from a reply. Because it is
        /// a plain List, adding or removing games goes through no Set call.
        /// </summary>
        public System.Collections.Generic.List<CategoryGameItemInfo> vGameItemList = new System.Collections.Generic.List<CategoryGameItemInfo>();
    }
}
