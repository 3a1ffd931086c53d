/*
 * Hosts the room's extra toolbar area. On room entry or exit it posts load messages for the
 * property view, banner, LM and activity buttons, and it passes its width to the activity buttons
 * control so that control can choose how many buttons to show.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus;
using Zenterix.PropertyView;
using BelvaTra;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using BelvaTra.Dispatcher;
using Zenterix.RoomExtra.UPLoad;
using BelvaTra.UILibrary;

namespace Zenterix.RoomExtra
{
    /// <summary>
    /// ExtraLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ExtraLayout : UserControl
    {
		/// <summary>
		/// A single shared instance, created when the type is first used and exposed through
		/// `ViewInstance`.
		/// </summary>
		private static readonly ExtraLayout _view = new ExtraLayout();

		public static ExtraLayout ViewInstance
		{
			get
			{
				return _view;
			}
		}

        public ExtraLayout()
        {
            DataContext = RoomExtraVM.Instance;
            InitializeComponent();

            UIDispatcher.Instance.Register(typeof(LoadPropView).ToString(), _loadPropView);
        }

		private PropCtrlView _propview;

		/// <summary>
		/// The property view is created on the first message and reused afterwards. It is placed in
		/// the `PropView` host each time and started with the enter flag when the message is a
		/// LoadPropView.
		/// </summary>
		private void _loadPropView(object obj)
		{
			LoadPropView param = obj as LoadPropView;
			if (_propview == null) 
			{
				_propview = new PropCtrlView();
			}
			BelvaTra.UILibrary.Helper.ViewMgr.GoInstanceView(PropView, _propview);
			if (param != null) 
			{
				_propview.DoStart(param.bEnter);
			}
		}

        private void OnRechargeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement el = sender as FrameworkElement;
                if (null != el)
                {
                    // The element's Tag must hold an integer ShowType value; a missing or
                    // non-numeric Tag throws, and the exception is swallowed.
                    DispatcherProxy.ShowToRecharge((MsgBus.UPWork.ShowRecharge.ShowType)int.Parse(el.Tag.ToString()), MsgBus.UPWork.ShowRecharge.RechargeType.kRechargeFromUnKnow);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Posts the room load messages. LoadActivityCtrls is the message type ActivityBtnsMgrCtrl
        /// registers `_loadActivityCtrls` for.
        /// </summary>
        public void EnterRoom(object obj, bool enter)
        {
            try {
				UIDispatcher.Instance.PostMessage(new LoadPropView() { bEnter=enter });
				UIDispatcher.Instance.PostMessage(new LoadGiftWorldBanner() { bEnter = enter });
				UIDispatcher.Instance.PostMessage(new LoadLM() { bEnter = enter, objLivingInfo = obj });
				UIDispatcher.Instance.PostMessage(new LoadActivityCtrls() { bEnter = enter, objLivingInfo = obj });
			} catch {
			}
		}

        /// <summary>
        /// The anchor path loads only the property view.
        /// </summary>
        public void EnterRoomForAnchor(bool enter)
        {
            try {
				UIDispatcher.Instance.PostMessage(new LoadPropView() { bEnter = enter });
			} catch {
			}
		}

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The width is truncated to int before the threshold comparison.
                int w = (int)this.ActualWidth;

                ActivityBtnsMgr.ResetShowMaxCount(w);

            }
            catch { }
        }

        
        private void btnExpandProperty_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance.WatchRoomInfo.bShowPropertyBar = true;
            }
            catch { }
        }
    }
}
