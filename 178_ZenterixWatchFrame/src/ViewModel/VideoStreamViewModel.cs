/*
 * Exposes three parameterless commands that a bound view can invoke. Each command is created the
 * first time its property is read and then reused, so every binding to the same property gets the
 * same instance.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace Zenterix.WatchFrame.ViewModel
{
    public class VideoStreamViewModel : ViewModelBase
    {
        #region 命令
        /// <summary>
        /// Each backing field stays null until its property's getter first runs and assigns it.
        /// </summary>
        private RelayCommand _playStreamCmd;
        private RelayCommand _stopStreamCmd;
        private RelayCommand _freshStreamCmd;
        public RelayCommand PlayStreamCmd
        {
            get
            {
                // On the first read the field is null, so the ?? branch builds the command and
                // stores it. Later reads return the stored command instead of creating a new one.
                return _playStreamCmd
                    ?? (_playStreamCmd = new RelayCommand(
                    () =>
                    {

                    }));
            }
        }
        public RelayCommand StopStreamCmd
        {
            get
            {
                return _stopStreamCmd
                    ?? (_stopStreamCmd = new RelayCommand(
                    () =>
                    {

                    }));
            }
        }
        public RelayCommand FreshStreamCmd
        {
            get
            {
                return _freshStreamCmd
                    ?? (_freshStreamCmd = new RelayCommand(
                    () =>
                    {

                    }));
            }
        }
        #endregion
    }
}
