/*
 * Bindable name for one game tag, together with a flag for whether a separator is shown beside it;
 * the flag starts true.
 */
using BelvaTra.UI;

namespace Zenterix.GameCenter.Model
{
    public class GameTagInfo : ViewModelBase
    {
        private string _tagName;

        private bool _isShowSplit = true;

        public string TagName
        {
            get { return _tagName; }
            set
            {
                SetProperty(ref _tagName, value);
            }
        }

        public bool IsShowSplit
        {
            get { return _isShowSplit; }
            set
            {
                SetProperty(ref _isShowSplit, value);
            }
        }
    }

}
