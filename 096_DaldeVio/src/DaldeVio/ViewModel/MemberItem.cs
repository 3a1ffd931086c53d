/*
 * A bindable item with lPid, a nickname and a logo URL; each setter passes its property name and
 * backing field to the base class's Set.
 */
using BelvaTra.UI;
using System.Windows;

namespace DaldeVio.ViewModel
{
    public class MemberItem : ViewModelBase
    {
        /// <summary>
        /// Starts at -1 rather than zero.
        /// </summary>
        private long _lPid = -1;
        public long lPid
        {
            set => Set(nameof(lPid), ref _lPid, value);
            get => _lPid;
        }
        private string _sNickName = "";
        public string sNickName
        {
            set => Set(nameof(sNickName), ref _sNickName, value);
            get => _sNickName;
        }
        /// <summary>
        /// Starts as a single space, not empty.
        /// </summary>
        private string _sLogoUrl = " ";
        public string sLogoUrl
        {
            set => Set(nameof(sLogoUrl), ref _sLogoUrl, value);
            get => _sLogoUrl;
        }
    }
}
