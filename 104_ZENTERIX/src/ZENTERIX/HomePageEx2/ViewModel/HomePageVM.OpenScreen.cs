using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.ViewModel
{
    // The open screen ad's state: HomePageVM.cs declares the fields, the ad code and the report read these.
    public partial class HomePageVM : ViewModelBase
    {
        public bool bOpenAdPlaying
        {
            get { return _bOpenAdPlaying; }
            set { Set(() => bOpenAdPlaying, ref _bOpenAdPlaying, value); }
        }

        public BitmapImage OpenAdImage
        {
            get { return _OpenAdImage; }
            set { Set(() => OpenAdImage, ref _OpenAdImage, value); }
        }

        public BitmapImage OpenAdFirstFrameCover
        {
            get { return _OpenAdFirstFrameCover; }
            set { Set(() => OpenAdFirstFrameCover, ref _OpenAdFirstFrameCover, value); }
        }

        public long lOpenScreenPlaingId
        {
            get { return _lOpenScreenPlaingId; }
            set { Set(() => lOpenScreenPlaingId, ref _lOpenScreenPlaingId, value); }
        }

        public int iOpenScreenAdLeftSec
        {
            get { return _iOpenScreenAdLeftSec; }
            set { Set(() => iOpenScreenAdLeftSec, ref _iOpenScreenAdLeftSec, value); }
        }

        public string sOpenScreenUrlAction
        {
            get { return _sOpenScreenUrlAction; }
            set { Set(() => sOpenScreenUrlAction, ref _sOpenScreenUrlAction, value); }
        }

        public string sOpenScreenPlaingName
        {
            get { return _sOpenScreenPlaingName; }
            set { Set(() => sOpenScreenPlaingName, ref _sOpenScreenPlaingName, value); }
        }
    }
}
