using GalaSoft.MvvmLight.Command;

namespace Zenterix.NavContainer.ViewModel
{
    /// <summary>
    /// The members the later NavView (Zenterix.ViewFrame.NavView) reads.
    /// </summary>
    public partial class NavViewModel
    {
        private bool _bIsLowResolutionScreen = false;
        public bool bIsLowResolutionScreen
        {
            get { return _bIsLowResolutionScreen; }
            set
            {
                _bIsLowResolutionScreen = value;
                RaisePropertyChanged("bIsLowResolutionScreen");
            }
        }

        /// <summary>
        /// DorvaLia page: the view frame (076) goes there on GoAlteNia.
        /// </summary>
        private RelayCommand _dorvaLiaCommand;
        public RelayCommand DorvaLiaCommand
        {
            get
            {
                return _dorvaLiaCommand ?? (_dorvaLiaCommand = new RelayCommand(() =>
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdPage.ViewType.GoAlteNia());
                }));
            }
        }
    }
}
