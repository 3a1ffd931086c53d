using BelvaTra.UI;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// What 175's home page (HomePageExViewModel.2) also sets on a room card: the check of the
    /// room shown in the preview, and the subscribe button hidden while its request is out.
    /// </summary>
    public partial class GameInfoItem : ViewModelBase
    {
        private bool _bIsChecked;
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

        private bool _bSubscribeVisible;
        public bool bSubscribeVisible
        {
            get
            {
                return _bSubscribeVisible;
            }
            set
            {
                Set(() => bSubscribeVisible, ref _bSubscribeVisible, value);
            }
        }
    }
}
