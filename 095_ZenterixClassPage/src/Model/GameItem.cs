/*
 * Holds one game card's data for the class page: its id, name, icon source, the category ids the
 * game belongs to, and a flag that the page's view filter reads to decide whether the card is
 * visible. Only the two icon properties raise change notifications through the base Set, so
 * changing them refreshes a bound image. Changes to the category list or the filter flag take
 * effect only when the view re-applies its filter.
 */
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Zenterix.ClassPage.Model
{
    public class GameItem : ViewModelBase
    {
        public GameItem()
        {
          
        }

        /// <summary>
        /// Copies another item. The category list is copied element by element into this item's own
        /// list, so later changes to either item's categories do not touch the other.
        /// </summary>
        public GameItem(GameItem item)
        {
            this.iGameId = item.iGameId;
            this.sGameName = item.sGameName;
            this._sGameIcon = item.sGameIcon;
            this._oFileGameIcon = item.oFileGameIcon;
            this._bIsFilter = item.bIsFilter;
            if (this._iCategory == null)
            {
                this._iCategory = new List<int>();
            }
            else
            {
                this._iCategory.Clear();
            }
            for (int i = 0; i < item.iCategory.Count; i++)
            {
                this._iCategory.Add(item.iCategory[i]);
            }
        }

        public Int32 iGameId { get; set; }

        public String sGameName { get; set; }
        String _sGameIcon = "";
        public String sGameIcon
        {
            get { return _sGameIcon; }
            set
            {
                Set(() => sGameIcon, ref _sGameIcon, value);
            }
        }

        Object _oFileGameIcon = null;
        public Object oFileGameIcon
        {
            get
            {
                return _oFileGameIcon;
            }
            set
            {
                Set(() => oFileGameIcon, ref _oFileGameIcon, value);
            }
        }

        List<int> _iCategory = new List<int>();

        public List<int> iCategory
        {
            get { return _iCategory; }
            set { _iCategory = value; }
        }

        bool _bIsFilter = true;

        public bool bIsFilter
        {
            get { return _bIsFilter; }
            set { _bIsFilter = value; }
        }
        private BitmapImage _AsyncValue = new BitmapImage();

        public BitmapImage AsyncValue => _AsyncValue;
    }
}
