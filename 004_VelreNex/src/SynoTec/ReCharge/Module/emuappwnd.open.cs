using System;
using System.Windows.Interop;
using SynoTec.MsgBus;

namespace SynoTec.ReCharge.Module {
  // The opening of the emulator game window, which its code-behind uses but does not hold.
  public partial class EmuAppWnd {
    public EmuAppWnd(string url, int width, int height) {
      _baseUrl = _url = url ?? "";
      _guid = Guid.NewGuid().ToString();
      owner = CenterInfo.Instance.mainWindow;
      InitializeComponent();
      _jsCallBack = new EmuJsCallback(this);
      _jsObject = new EmuJsCallObject(_jsCallBack);
      Loaded += OnLoaded;
      PreviewKeyDown += OnPreviewKeyDown;
      if (owner != IntPtr.Zero) {
        new WindowInteropHelper(this).Owner = owner;
      }
      SetWndSize(width, height);
    }
  }
}
