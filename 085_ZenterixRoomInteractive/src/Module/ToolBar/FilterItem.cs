/*
 * An observable wrapper around one string that raises change notification under the name "sItem"
 * when it is set.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    public class FilterItem : ViewModelBase
    {
        public string sItem
        {
            get { return _sItem; }
            set { this.Set("sItem", ref _sItem, value); }
        }
        private string _sItem = "";
    }
}
