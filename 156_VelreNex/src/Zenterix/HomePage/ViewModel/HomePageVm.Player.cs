using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePage.ViewModel
{
    public partial class HomePageVm
    {
        /// <summary>
        /// Whether the running player decodes H.265: cleared at each player start, set by its
        /// H265Switch report (ProcessManager); the stream lines are chosen with it.
        /// </summary>
        public bool bPlayerSupportH265 { get; set; }

        /// <summary>
        /// The stream to switch to once a login completes; -1 for none. The video layout clears it
        /// whenever the page is shown or hidden.
        /// </summary>
        public int iAutoSwitchStreamAfterLogin { get; set; } = -1;

        private static ImageSource _backToHome;

        /// <summary>
        /// The "back to home" picture at the end of the live tag row (a blank placeholder).
        /// </summary>
        public static ImageSource BackToHome
        {
            get
            {
                if (_backToHome == null)
                {
                    _backToHome = new BitmapImage(new Uri("pack://application:,,,/Zenterix.HomePage;Component/Resources/back_to_home.png"));
                }
                return _backToHome;
            }
        }
    }
}
