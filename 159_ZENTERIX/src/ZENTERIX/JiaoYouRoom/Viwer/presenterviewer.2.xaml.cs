/*
 * Code-behind for a user control whose constructor only loads its markup; no other logic runs in
 * this class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.JiaoYouRoom.ViewModel;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Interop;



namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// PresenterViewer.xaml 的交互逻辑
    /// </summary>
 
    public partial class PresenterViewer : UserControl
    {
        public PresenterViewer()
        {
            // Builds the elements declared in the markup; anything that touches a named element
            // must come after this call.
            InitializeComponent();
            
        }
    }
 }
