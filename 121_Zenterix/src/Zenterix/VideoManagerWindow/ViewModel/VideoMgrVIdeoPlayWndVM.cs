/*
 * View model for a video player window. It exposes bindable state through ViewModelBase.Set:
 * border thickness, a maximized flag, play-button, progress and play-region visibility, volume and
 * the current play time text. It also offers commands to maximize or restore, minimize, mute or
 * unmute, and toggle play and pause. The media itself is reached only through the
 * VolumeMediaAction and PauseMediaAction callbacks, which do nothing while null. BorderWindow must
 * be assigned before the maximize or minimize commands run, because their UI lambdas use it
 * directly.
 */
using BelvaTra.UI;
using System;
using System.Windows;

namespace Zenterix.VideoManagerWindow.ViewModel
{
    class VideoMgrVideoPlayWndVM : ViewModelBase
    {
        private Thickness OldThickness = NormalScrennThickness;

        /// <summary>
        /// Starts with the 1-pixel border of the normal, non-maximized state.
        /// </summary>
        private Thickness _borderThicknessValue = NormalScrennThickness;
        /// <summary>
        /// 窗口的边缘大小
        /// </summary>
        public Thickness BorderThicknessValue
        {
            get { return _borderThicknessValue; }
            set
            {
                Set("BorderThicknessValue", ref _borderThicknessValue, value);
            }
        }

        /// <summary>
        /// Written by DoMaximizationWindow before the window state is changed.
        /// </summary>
        private bool _bMaximization;
        public bool bMaximization
        {
            get { return _bMaximization; }
            set
            {
                Set("bMaximization", ref _bMaximization, value);
            }
        }

        /// <summary>
        /// Receives the new volume on every assignment to iVolumeValue.
        /// </summary>
        public Action<int> VolumeMediaAction { get; set; } = null;

        /// <summary>
        /// Called on every press of PlayAndPauseStreamCmd, whichever way the button flag flipped.
        /// </summary>
        public Action PauseMediaAction { get; set; } = null;


        private bool _bPlayBtnVisible = false;
        public bool bPlayBtnVisible
        {
            get { return _bPlayBtnVisible; }
            set
            {
                Set("bPlayBtnVisible", ref _bPlayBtnVisible, value);
            }
        }


        /// <summary>
        /// Starts at 50. No range is enforced here.
        /// </summary>
        private int _iVolumeValue = 50;
        public int iVolumeValue
        {
            get { return _iVolumeValue; }
            set
            {
                Set("iVolumeValue", ref _iVolumeValue, value);
                // Runs even when Set sees an unchanged value, so the media callback is told on
                // every assignment.
                VolumeMediaAction?.Invoke(_iVolumeValue);
            }
        }

        private bool _bVideoProcessVisible = false;
        public bool bVideoProcessVisible
        {
            get { return _bVideoProcessVisible; }
            set
            {
                Set("bVideoProcessVisible", ref _bVideoProcessVisible, value);
            }
        }

        private bool _bVideoPlayRegionVisible = false;
        public bool bVideoPlayRegionVisible
        {
            get { return _bVideoPlayRegionVisible; }
            set
            {
                Set("bVideoPlayRegionVisible", ref _bVideoPlayRegionVisible, value);
            }
        }

        private string _sCurrentPlayTime = "00:00:00";
        public string sCurrentPlayTime
        {
            get { return _sCurrentPlayTime; }
            set
            {
                Set("sCurrentPlayTime", ref _sCurrentPlayTime, value);
            }
        }



        /// <summary>
        /// A zero border is used while maximized, and the 1-pixel border in the normal state.
        /// </summary>
        private static Thickness FullScrennThickness = new Thickness(0);
        private static Thickness NormalScrennThickness = new Thickness(1);
        public BorderWindow BorderWindow { set; get; }
        private DelegateCommand _winMaxCmd;
        public DelegateCommand WinMaxCmd => _winMaxCmd ?? (_winMaxCmd = new DelegateCommand(param =>
        {
            // A parameter of 0 maximizes and any other integer restores. For example, "1" gives
            // commParas 1, so bIsMaximization is false. A non-integer parameter throws from
            // int.Parse.
            var commParas = int.Parse(param.ToString());
            bool bIsMaximization = commParas == 0;
            DoMaximizationWindow(bIsMaximization);

        })
        );

        public void DoMaximizationWindow(bool bIsMaximization)
        {
            try
            {
                // The flag is stored before the queued lambda runs, and that lambda reads the flag
                // rather than the argument.
                bMaximization = bIsMaximization;

                Helper.InvokeOnUIAsync(() =>
                {
                    if (bMaximization)
                    {
                        BorderWindow.WindowState = WindowState.Maximized;
                        BorderThicknessValue = FullScrennThickness;
                        return;
                    }

                    BorderWindow.WindowState = WindowState.Normal;
                    BorderThicknessValue = NormalScrennThickness;
                });
            }
            catch (Exception)
            {
            }
        }


        private DelegateCommand _winMinCmd;
        public DelegateCommand WinMinCmd => _winMinCmd ?? (_winMinCmd = new DelegateCommand(obj =>
        {

            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    BorderWindow.WindowState = WindowState.Minimized;
                });
            }
            catch (Exception)
            {
            }
        })
        );


        /// <summary>
        /// Holds the volume from just before muting. It is 0 until the first mute.
        /// </summary>
        private int _iOldVolumeValue;
        private DelegateCommand _volumeOpenCmd;
        public DelegateCommand VolumeOpenCmd => _volumeOpenCmd ?? (_volumeOpenCmd = new DelegateCommand(param =>
        {
            var commParas = int.Parse(param.ToString());
            // Parameter 1 mutes and any other value unmutes. For example, with volume 70, passing
            // 1 saves 70 and sets 0, and a later 0 sets 70 again. Unmuting before any mute sets
            // the volume to 0.
            if (commParas == 1)
            {
                _iOldVolumeValue = iVolumeValue;
                iVolumeValue = 0;
            }
            else
            {
                iVolumeValue = _iOldVolumeValue;
            }

        })
        );



        private DelegateCommand _playAndPauseStreamCmd;
        public DelegateCommand PlayAndPauseStreamCmd => _playAndPauseStreamCmd ?? (_playAndPauseStreamCmd = new DelegateCommand(obj =>
        {
            // The flag is flipped first and the callback runs second.
            bPlayBtnVisible = !bPlayBtnVisible;
            PauseMediaAction?.Invoke();
        })
        );
    }
}
