using System.Windows;
using Zenterix.MiniProgram.ViewModel;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// A program shown in a window of its own; closing the window stops it.
    /// </summary>
    public class PopupIndepWindow : Window
    {
        private readonly MiniProgramHostCtrl _hostCtrl;

        public PopupIndepWindow(ExtMainTypeInfo extMainType, string urlParam = "")
        {
            _hostCtrl = new MiniProgramHostCtrl(extMainType, urlParam);
            Content = _hostCtrl;
            Closed += (sender, e) => _hostCtrl.DoStop();
            _hostCtrl.DoStart();
        }

        internal MiniProgramHostWndViewModel ViewModel => _hostCtrl.ViewModel;

        public ZENTERIX.ExtMain CurrentExtMain => _hostCtrl.CurrentExtMain;

        public void SetInternalID(long internalId)
        {
            _hostCtrl.SetInternalID(internalId);
        }

        public void CloseWindow()
        {
            Close();
        }
    }
}
