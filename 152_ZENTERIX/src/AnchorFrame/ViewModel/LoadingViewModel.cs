/*
 * View model for the loading screen that wraps an UpdateManager and turns its events into bound
 * properties and forwarded events. The constructor subscribes to the manager once, and Start and
 * OnPresentEngineProcessStartup pass calls through. Progress events update the tip, value and byte
 * text the view binds to.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Zenterix.AnchorFrame.Func;
using System.Windows;
using System.Windows.Threading;

namespace Zenterix.AnchorFrame.ViewModel
{
	public class LoadingViewModel : ViewModelBase
	{
		public static LoadingViewModel _instance = null;
		static object LockInstance = new object();

		/// <summary>
		/// Double-checked lock: the inner null test stops two threads that both passed the outer
		/// test from creating two instances.
		/// </summary>
		public static LoadingViewModel Instance()
		{
			if (_instance == null)
			{
				lock (LockInstance)
				{
					if (_instance == null)
					{
						_instance = new LoadingViewModel();
					}
				}
			}
			return _instance;
		}
		UpdateManager updateMgr = new UpdateManager();

		string _mainTipStr = "正在检查开播组件";

		private double _processValue = 0;

		private string _downLoadBytes = "";


		public LoadingViewModel()
		{
			try
			{
				_initAction();
			}
			catch (Exception)
			{

			}
		}

		private void _initAction()
		{
			try
			{ 
				// Forwarded events carry this view model as sender instead of the manager.
				updateMgr.EventStartupPath += (object s, StartupPathEventArgs args) => { EventStartupPath?.Invoke(this, args); };

				updateMgr.EventCapacity += (object s, SpaceCapacityArgs args) => { EventCapacity?.Invoke(this, args); };

				updateMgr.EventFileInUsed += () => { EventFileInUsed?.Invoke(); };


				// Set raises PropertyChanged only when a value changes, so repeated progress with
				// equal values causes no UI update.
				updateMgr.EventLoadProgress += (object s, ProgressEventArgs args) =>
				{
					MainTipStr = args.MainTip;
					ProcessValue = args.PValue;
					DownLoadBytes = args.DownLoadTip;
				};
			}
			catch (Exception )
			{

			}
		}

		/// <summary>
		/// Exceptions from the manager are caught and dropped here, so callers get no error back.
		/// </summary>
		public void Start(long PUid)
		{ 
			try
			{
				updateMgr.Start(PUid);

			}
			catch (Exception )
			{
			}
		}


		public void OnPresentEngineProcessStartup(bool bSuccess)
		{
			try
			{
				updateMgr.OnPresentEngineProcessStartup(bSuccess);
			}
			catch
			{ 
			}
		}


		public event EventHandler<StartupPathEventArgs> EventStartupPath;
		public event EventHandler<SpaceCapacityArgs> EventCapacity;
		public event Action EventFileInUsed;


		public string MainTipStr
		{
			get { return _mainTipStr; }
			set { Set(() => MainTipStr, ref _mainTipStr, value); }
		}

		public double ProcessValue
		{
			get { return _processValue; }
			set { Set(() => ProcessValue, ref _processValue, value); }
		}

		public string DownLoadBytes
		{
			get { return _downLoadBytes; }
			set { Set(() => DownLoadBytes, ref _downLoadBytes, value); }
		}
	}
}
