using System.Windows.Controls;

namespace Zenterix.RoomInfo
{
    /// <summary>
    /// The live room's info slot of WatchLayout, one view for all rooms.
    /// </summary>
    public partial class LiveInfoView : UserControl
    {
        private static LiveInfoView _view;
        public static LiveInfoView ViewInstance => _view ?? (_view = new LiveInfoView());

        private readonly LiveInfoVM _vm = new LiveInfoVM();

        public LiveInfoView()
        {
            InitializeComponent();
            this.DataContext = _vm;
        }

        /// <summary>
        /// Entering a room clears the room before until its info comes (InvokeInformation).
        /// </summary>
        public void DoPreShow(Zenterix.MsgBus.UPWork.EnterWatch objParam)
        {
            _vm.EnterRoom(null, false);
        }

        public void EnterRoom(object objLivingInfo, bool bEnter)
        {
            _vm.EnterRoom(objLivingInfo, bEnter);
        }
    }
}
