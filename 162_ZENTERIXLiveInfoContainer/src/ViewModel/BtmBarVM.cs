/*
 * Backs the bottom bar: ActivityButtonData describes one activity button, and the BtmBarVM
 * singleton holds hover and focus flags and how many buttons fit on screen. The limit is fixed
 * once, in the constructor, from the primary screen size. ReqLiveActivity passes the current
 * room's pid, top id, sub id and live flag to the gamble, TV and ranking modules. StopLiveActivity
 * calls the same DoStart entry points with zeros and false.
 */
using GalaSoft.MvvmLight;
using Zenterix.LiveInfoContainer.Ui;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.WatchFrame.GambleView;
using System.Collections.ObjectModel;
using System.Windows;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    public class ActivityButtonData
	{
		public Zenterix.MessageBus.CmdWatchView.ActivityButtonType activityButtonType { get; set; }
		public int weight { get; set; }
		public FrameworkElement viewElement { get; set; }
		public long lPid { get; set; }
		public string sEnterName { get; set; } = "";
		public string sAnchorName { get; set; } = "";
	}

	class BtmBarVM : ViewModelBase
    {
        static BtmBarVM _instance = null;
        static object LockInstance = new object();
        /// <summary>
        /// Same double-checked locking as the other view-model singletons, with a private
        /// constructor so all access goes through this method.
        /// </summary>
        internal static BtmBarVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new BtmBarVM();
                    }
                }
            }
            return _instance;
        }

        #region Properties
        /// <summary>
        /// A shared default of 5 visible buttons, which the constructor may lower by one.
        /// </summary>
        public static int kCanShowedBtnMaxCount = 5;
        private int _canShowedBtnMaxCount = kCanShowedBtnMaxCount;
        public int canShowedBtnMaxCount
        {
            get { return _canShowedBtnMaxCount; }
            set { Set(() => this.canShowedBtnMaxCount, ref _canShowedBtnMaxCount, value); }
        }

		public ObservableCollection<ActivityButtonData> vActivityButtonList { get; set; } = new ObservableCollection<ActivityButtonData>();

        private bool _bBtnMoreHover = false;
        public bool bBtnMoreHover
        {
            get { return _bBtnMoreHover; }
            set { Set(() => this.bBtnMoreHover, ref _bBtnMoreHover, value); }
        }

        private bool _bMoreBtnWinHover = false;
        public bool bMoreBtnWinHover
        {
            get { return _bMoreBtnWinHover; }
            set { Set(() => this.bMoreBtnWinHover, ref _bMoreBtnWinHover, value); }
        }

        private bool _bMoreBtnWinFocus = false;
        public bool bMoreBtnWinFocus
        {
            get { return _bMoreBtnWinFocus; }
            set { Set(() => this.bMoreBtnWinFocus, ref _bMoreBtnWinFocus, value); }
        }

        
        public int iShowMode { get; set; }
        #endregion


        /// <summary>
        /// SystemParameters reports device-independent units, so display scaling matters. Example:
        /// 1920x1080 at 150% reads as 1280x720 and gives a limit of 4. A 2560x1080 screen at 100%
        /// passes both checks and keeps 5.
        /// </summary>
        BtmBarVM()
        {
            double ScreenWidth = SystemParameters.PrimaryScreenWidth;
            double ScreenHeight = SystemParameters.PrimaryScreenHeight;
            if(ScreenWidth < 1920 || ScreenHeight < 1080)
            {
                canShowedBtnMaxCount = kCanShowedBtnMaxCount - 1;
            }
            else
            {
                canShowedBtnMaxCount = kCanShowedBtnMaxCount;
            }
        }

        public void ReqLiveActivity()
        {
            try
            {
				// The room identity is read from CenterInfo when the call is made, so it reflects
				// whatever room is current at that moment.
				long pid = global::MsgBus.CenterInfo.Instance().lRoomPid;
				long tid = global::MsgBus.CenterInfo.Instance().lRoomTid;
				long sid = global::MsgBus.CenterInfo.Instance().lRoomSid;
				bool bLiving = global::MsgBus.CenterInfo.Instance().bRoomLiving;

				GambleImpl.DoStart(pid, tid, sid, bLiving);
				TVImpl.DoStart(pid, tid, sid, bLiving);
				Zenterix.WatchFrame.RankingView.RankingViewImpl.DoStart(pid, tid, sid, bLiving);
            }
            catch
            {
            }
        }

		public void StopLiveActivity()
		{
			try
			{
				// Passing zero ids with false through the start entry points serves as the stop
				// signal for all three modules.
				GambleImpl.DoStart(0, 0, 0, false);
				TVImpl.DoStart(0, 0, 0, false);
				Zenterix.WatchFrame.RankingView.RankingViewImpl.DoStart(0, 0, 0, false);
			}
			catch
			{
			}
		}
	}
}
