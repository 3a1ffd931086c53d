/*
 * Holds a key string and an anchor flag as bindable properties, starting as an empty string and
 * false, with each setter routed through Set.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class DIYRequestExtraParam : ViewModelBase
    {

        public string sKey { get => _sKey; set => Set("sKey", ref _sKey, value); }

        public bool bCallFromAnchor { get => _bCallFromAnchor; set => Set("bCallFromAnchor", ref _bCallFromAnchor, value); }

        private string _sKey = "";
        private bool _bCallFromAnchor = false;
    }
}
