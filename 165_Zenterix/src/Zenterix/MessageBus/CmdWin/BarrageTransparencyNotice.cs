  /*
   * Defines a message holding one integer barrage transparency mode, which starts at zero.
   */
  using System.Windows;
  using System.Windows.Controls;
  namespace Zenterix.MessageBus.CmdWin
  {
      public class BarrageTransparencyNotice
      {
          public int iBarrageTransparencyMode { get; set; } = 0;//iBarrageTransparencyMode:0关闭 1打开黄播 2打开主播反馈 3全部打开
      }
  }
