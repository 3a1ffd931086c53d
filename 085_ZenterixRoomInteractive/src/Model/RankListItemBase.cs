/*
 * Base for rank-list rows that holds three display flags. Each flag goes through the base Set
 * helper, so views bound to it can follow changes. iHasItem is an int, and bShowScore and
 * bShowScoreIcon are booleans; all of them start at zero or false.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomInteractive.Model
{
    public class RankListItemBase : ViewModelBase
    {
        private int _iHasItem = 0;
        private bool _bShowScore = false;
        private bool _bShowScoreIcon = false;

        public int iHasItem
        {
            get { return _iHasItem; }
            set
            {
                Set(ref _iHasItem, value);
            }
        }
        public bool bShowScore
        {
            get { return _bShowScore; }
            set
            {
                Set(ref _bShowScore, value);
            }
        }
        public bool bShowScoreIcon
        {
            get { return _bShowScoreIcon; }
            set
            {
                Set(ref _bShowScoreIcon, value);
            }
        }
    }
}
