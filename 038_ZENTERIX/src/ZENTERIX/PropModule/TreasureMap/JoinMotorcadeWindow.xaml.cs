/*
 * Shows a draggable dialog for joining a named motorcade. The caller fills it through InitData
 * before showing it. The join button closes the window, then posts an OpenApplet message on the
 * message bus carrying the motorcade id and, when available, the top window's handle as owner.
 * Every handler swallows its exceptions.
 */
using BelvaTra;
using VelreNex.Applet;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Zenterix.PropModule.TreasureMap
{
    /// <summary>
    /// JoinMotorcadeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class JoinMotorcadeWindow : Window
    {
        private string sMotorcadeName = "";
        private long lGatherId = 0 ;
        private long lMotorcadeId = 0;

        public JoinMotorcadeWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the ids for the join request and shows only the name in tbMotorcadeName.
        /// </summary>
        public void InitData(string sName, long gatherId, long motorcadeId)
        {
            try
            {
                this.sMotorcadeName = sName;
                this.lGatherId = gatherId;
                this.lMotorcadeId = motorcadeId;

                this.tbMotorcadeName.Text = this.sMotorcadeName;
            }
            catch
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the pressed check guards it.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {

            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();

            }
            catch
            {

            }
        }

        private void btnJoin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing first still leaves the fields readable, so lMotorcadeId is used below
                // after Close.
                this.Close();
                OpenApplet openApplet = new OpenApplet();
                openApplet.extUuid = FXService.Instance.bDevEnv ? "DEV_APPLET_UUID" : "PROD_APPLET_UUID";
                // Query-style text, e.g. motorcadeId=42; the same text is converted to JSON for
                // activatedParam.
                openApplet.arguments = string.Format("motorcadeId={0}", lMotorcadeId);
                openApplet.activatedParam = BelvaTra.Tools.StringTools.HttpParam2JsonString(openApplet.arguments);
                // IntPtr.Zero is kept only when GetTopWnd returns null; otherwise that window's
                // native handle becomes the owner.
                openApplet.ownerWindow = IntPtr.Zero;
                Window wnd = FXService.Instance.GetTopWnd();
                if (wnd != null)
                {
                    WindowInteropHelper wih = new WindowInteropHelper(wnd);
                    openApplet.ownerWindow = wih.Handle;
                }
                // Posted in CrossMain mode with both trailing arguments null; nothing here waits
                // for a reply.
                BelvaTra.MsgBus.MsgService.PostMsg(openApplet, BelvaTra.MsgBus.MsgBusCrossMode.CrossMain, null, null);
            }
            catch
            {
            }
        }
    }
}
