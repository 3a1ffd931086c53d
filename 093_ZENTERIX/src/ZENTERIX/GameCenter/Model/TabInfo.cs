/*
 * Bindable tab model with a name, a numeric id and an icon URL. Each setter hands its backing
 * field to the base class's SetProperty, and IconUrl starts as an empty string rather than null.
 */
using BelvaTra.UI;

namespace Zenterix.GameCenter.Model
{
    public class TabInfo : ViewModelBase
    {
        private string _tabName;
        private int _tabId;

        public string TabName
        {
            get => _tabName;
            set => SetProperty(ref _tabName, value);
        }
        
        public int TabId
        {
            get => _tabId;
            set => SetProperty(ref _tabId, value);
        }
        
        public string IconUrl
        {
            get => _iconUrl;
            set => SetProperty(ref _iconUrl, value);
        }

        private string _iconUrl = "";
    }
}
