/*
 * Holds the state of a treasure-box video ad as a single shared view model: video metadata, the
 * award lists, round counters, volume and full-window flags, retention URLs and playback progress.
 * Most properties store their value through the base class's Set, and the nested Award type does
 * the same for each reward row. ReportTrack is the one method with logic. It reads the current
 * values of several of these properties when it is called and sends them to the server as a
 * tracking notice. Those properties therefore need to be filled in before a report is sent.
 */
using VelreNex.WelriVo;
using BelvaTra.UI;
using VelreNex.TeldaTix;
using PriviZa;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SeldaNo.Advertisement.ViewModel
{
    public class AdvTreasureBoxViewModle : ViewModelBase
    {
        /// <summary>
        /// One reward row, made of an image URI and a count. Both setters store their value through
        /// the base Set, like most properties of the outer class.
        /// </summary>
        public class Award : ViewModelBase
        {
            private string _imgUri = "";
            private int _num = 0;
            public string imgUri
            {
                get { return _imgUri; }
                set { Set(nameof(imgUri), ref _imgUri, value); }
            }
            public int num
            {
                get { return _num; }
                set { Set(nameof(num), ref _num, value); }
            }
        }
        /// <summary>
        /// Lazy creates the shared instance on the first read of Instance. Every later read returns
        /// that same object, so all callers share one ad state.
        /// </summary>
        private static readonly Lazy<AdvTreasureBoxViewModle> lazeVM = new Lazy<AdvTreasureBoxViewModle>(() => new AdvTreasureBoxViewModle());
        public static AdvTreasureBoxViewModle Instance => lazeVM.Value;
#region
        /// <summary>
        /// Callback run from the bIsFullWnd setter. It stays null until a caller assigns it, and
        /// then the null-conditional call skips it.
        /// </summary>
        public Action fullWndHandle = null;
        private bool _bIsFullWnd = false;
        public bool bIsFullWnd
        {
            get => _bIsFullWnd;
            // The handler is invoked after Set on every assignment, even when the value does not
            // change. Because it runs after Set, it sees the new value.
            set
            {
                Set(nameof(bIsFullWnd), ref _bIsFullWnd, value);
                fullWndHandle?.Invoke();
            }
        }

        /// <summary>
        /// Plain auto-property. Unlike its neighbours, it does not go through Set.
        /// </summary>
        public bool bNeedReplay { get; set; } = false;
        private string _sReqId = "111";
        public string sReqId
        {
            get => _sReqId;
            set
            {
                Set(nameof(sReqId), ref _sReqId, value);
            }
        }

        private bool _bRetainVis = false;
        public bool bRetainVis
        {
            get => _bRetainVis;
            set
            {
                Set(nameof(bRetainVis), ref _bRetainVis, value);
            }
        }
        /// <summary>
        /// Public field with no wrapping property, so writes to it never pass through Set.
        /// </summary>
        public bool _bLoadTimeOut = false;
        private bool _bVolumeMute = false;
        public bool bVolumeMute 
        {
            get => _bVolumeMute;
            set
            {
                Set(nameof(bVolumeMute), ref _bVolumeMute, value);
            }
        }
        /// <summary>
        /// Default icon path, written as an assembly resource path in the ";Component/" form.
        /// </summary>
        private string _sVolumePath = "/SeldaNo;Component/Resources/TreasureBox/volumeOpen.png";
        public string sVolumePath 
        {
            get => _sVolumePath;
            set
            {
                Set(nameof(sVolumePath), ref _sVolumePath, value);
            }
        }
        private bool _bCountDownFinish = false;
        private bool _bLastBox = false;
        private int _iRound = 0;
        private int _iRoundMax = 0;
        private int _iLastVideoDuration = 30;
        public int iLastVideoDuration
        {
            get => _iLastVideoDuration;
            set
            {
                Set(nameof(iLastVideoDuration), ref _iLastVideoDuration, value);
            }
        }
        private int _iVideoDuration = 30;
        public int iVideoDuration
        {
            get => _iVideoDuration;
            set
            {
                Set(nameof(iVideoDuration), ref _iVideoDuration, value);
            }
        }
        public bool bCountDownFinish 
        {
            get => _bCountDownFinish;
            set
            {
                Set(nameof(bCountDownFinish), ref _bCountDownFinish, value);
            }
        }
        public bool bLastBox 
        {
            get => _bLastBox;
            set
            {
                Set(nameof(bLastBox), ref _bLastBox, value);
            }
        }
        public int iRound 
        {
            get => _iRound;
            set
            {
                Set(nameof(iRound), ref _iRound, value);
            }
        }
        public int iRoundMax 
        {
            get => _iRoundMax;
            set
            {
                Set(nameof(iRoundMax), ref _iRoundMax, value);
            }
        }
        /// <summary>
        /// Plain auto-property that ReportTrack copies as-is into the PlayAmsJson field of every
        /// notice it sends.
        /// </summary>
        public string sPlayAmsJson { get; set; } = "";

        private string _sAwardDesc = "";
        public string sAwardDesc 
        {
            get => _sAwardDesc;
            set
            {
                Set(nameof(sAwardDesc), ref _sAwardDesc, value);
            }
        }

        /// <summary>
        /// The backing field is public. Assigning _vAward directly swaps the collection without
        /// going through Set. Add and Remove on the collection still raise ObservableCollection's
        /// own CollectionChanged events.
        /// </summary>
        public ObservableCollection<Award> _vAward = new ObservableCollection<Award>();
        public ObservableCollection<Award> vAward { 
            get => _vAward;
            set
            {
                Set(nameof(vAward), ref _vAward, value);
            }
        }
        /// <summary>
        /// Same layout as vAward, with a public backing field that can be replaced without calling
        /// Set.
        /// </summary>
        public ObservableCollection<Award> _vAwardOld = new ObservableCollection<Award>();
        public ObservableCollection<Award> vAwardOld
        {
            get => _vAwardOld;
            set
            {
                Set(nameof(vAwardOld), ref _vAwardOld, value);
            }
        }

        private string _sTaskId = "";
        public string sTaskId
        {
            get => _sTaskId;
            set
            {
                Set(nameof(sTaskId), ref _sTaskId, value);
            }
        }

        private string _sVideoUrl = "";
        public string sVideoUrl
        {
            get => _sVideoUrl;
            set
            {
                Set(nameof(sVideoUrl), ref _sVideoUrl, value);
            }
        }

        private string _sBrand = "";
        public string sBrand
        {
            get => _sBrand;
            set
            {
                Set(nameof(sBrand), ref _sBrand, value);
            }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get => _sTitle;
            set
            {
                Set(nameof(sTitle), ref _sTitle, value);
            }
        }

        private string _sIconUrl = "";
        public string sIconUrl
        {
            get => _sIconUrl;
            set
            {
                Set(nameof(sIconUrl), ref _sIconUrl, value);
            }
        }

        private string _sImageUrl = "";
        public string sImageUrl
        {
            get => _sImageUrl;
            set
            {
                Set(nameof(sImageUrl), ref _sImageUrl, value);
            }
        }

        private string _sLandingNextUrl = "";
        public string sLandingNextUrl 
        {
            get => _sLandingNextUrl;
            set
            {
                Set(nameof(sLandingNextUrl), ref _sLandingNextUrl, value);
            }
        }

        private string _sLandingUrl = "";
        public string sLandingUrl
        {
            get => _sLandingUrl;
            set
            {
                Set(nameof(sLandingUrl), ref _sLandingUrl, value);
            }
        }

        private int _iInteractionType;
        public int iInteractionType
        {
            get => _iInteractionType;
            set
            {
                Set(nameof(iInteractionType), ref _iInteractionType, value);
            }
        }

        public int iBf { get; set; } = 1;

        private string _sId = "";
        public string sId
        {
            get => _sId;
            set
            {
                Set(nameof(sId), ref _sId, value);
            }
        }

        private string _sSe = "";
        public string sSe
        {
            get => _sSe;
            set
            {
                Set(nameof(sSe), ref _sSe, value);
            }
        }

        private bool _bCanPlayNextVideo = false;
        public bool bCanPlayNextVideo {
            get => _bCanPlayNextVideo; 
            set
            {
                Set(nameof(bCanPlayNextVideo), ref _bCanPlayNextVideo, value);
            } 
        }
        /// <summary>
        /// Starts at 300. The setter writes the field directly instead of calling Set. ReportTrack
        /// sends this value as CurrentProgress.
        /// </summary>
        private int _iCurrentProgress = 300;
        public int iCurrentProgress
        {
            get => _iCurrentProgress;
            set
            {
                _iCurrentProgress = value;
            }
        }

        public bool bReadyToKill { get; set; }

        /// <summary>
        /// Like iCurrentProgress, the setter skips Set. ReportTrack sends this value as
        /// PlayProgress.
        /// </summary>
        private int _iPlayProgress = 0;
        public int iPlayProgress
        {
            get => _iPlayProgress;
            set
            {
                _iPlayProgress = value;
            }
        }
                
        /// <summary>
        /// Starts null, so any reader must handle null until a value is assigned.
        /// </summary>
        private Dictionary<int, int> _vFirstPlayReportTime = null;
        public Dictionary<int, int> vFirstPlayReportTime
        {
            get => _vFirstPlayReportTime;
            set
            {
                Set(nameof(vFirstPlayReportTime), ref _vFirstPlayReportTime, value);
            }
        }

        /// <summary>
        /// Starts true, unlike the other boolean flags here, which start false.
        /// </summary>
        private bool _bAwardSuccess = true;
        public bool bAwardSuccess
        {
            get => _bAwardSuccess;
            set
            {
                Set(nameof(bAwardSuccess), ref _bAwardSuccess, value);
            }
        }

        private bool _bLucky = false;
        public bool bLucky
        {
            get => _bLucky;
            set
            {
                Set(nameof(bLucky), ref _bLucky, value);
            }
        }

        public int iBt { get; set; }

        /// <summary>
        /// Starts null until assigned.
        /// </summary>
        private Dictionary<string, string> _mExArgs = null; 
        public Dictionary<string, string> mExArgs
        {
            get => _mExArgs;
            set
            {
                Set(nameof(mExArgs), ref _mExArgs, value);
            }
        }
        
        private string _sRetainAgainUrl = "";
        public string sRetainAgainUrl
        {
            get => _sRetainAgainUrl;
            set
            {
                Set(nameof(sRetainAgainUrl), ref _sRetainAgainUrl, value);
            }
        }
        
        private bool _bRetainAgainUrl = false;
        public bool bRetainAgainUrl
        {
            get => _bRetainAgainUrl;
            set
            {
                Set(nameof(bRetainAgainUrl), ref _bRetainAgainUrl, value);
            }
        }
        private string _sRetainUrl = "";
        public string sRetainUrl
        {
            get => _sRetainUrl;
            set
            {
                Set(nameof(sRetainUrl), ref _sRetainUrl, value);
            }
        }
        
        private bool _bRetainUrl = false;
        public bool bRetainUrl
        {
            get => _bRetainUrl;
            set
            {
                Set(nameof(bRetainUrl), ref _bRetainUrl, value);
            }
        }

        /// <summary>
        /// Builds one tracking notice from the current ad state and sends it to the server. The
        /// report type decides TrackType and, for a close, whether CloseNeedEnv is set. Every other
        /// field comes from properties as they stand at the moment of the call.
        /// </summary>
        public void ReportTrack(ETrackType reportType)
        {
            AdvertiseTrackNotice trackInfo = new AdvertiseTrackNotice();
            trackInfo.TrackType = (int)reportType;
            // ShowType is fixed at 5 for every notice sent from here.
            trackInfo.ShowType = 5;
            
            trackInfo.LandingUrl = this.sLandingUrl;
            trackInfo.Se = this.sSe;
            trackInfo.Id = this.sId;
            // Voice is 0 when muted and 1 otherwise. For example, with bVolumeMute true and
            // iPlayProgress 12, the notice carries Voice 0 and PlayProgress 12, and Frame is
            // always 1.
            trackInfo.AdPlayInfo = new PlayInfo()
            {
                CurrentProgress = iCurrentProgress,
                Voice = bVolumeMute ? 0 : 1,
                PlayProgress = iPlayProgress,
                Frame = 1,
            };

            // CloseNeedEnv is set to true only when the report is a Close and bCountDownFinish is
            // true. In every other case it keeps the default value of AdvertiseTrackNotice.
            if(reportType == ETrackType.Close)
            { 
                if(bCountDownFinish)
                {
                    trackInfo.CloseNeedEnv = true;
                }
            }
            trackInfo.PlayAmsJson = sPlayAmsJson;
            // The notice is sent under the advertise-video pack type. Nothing is returned, and the
            // method does not look at any reply.
            AppletClient.Instance.SendToServer(trackInfo, VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeAdvertiseVideo);
        }
        #endregion
    }
}
