/*
 * A radio button that looks up its default style by its own type, not by RadioButton's.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElmeRex.Ui
{
  public class MatchButton : RadioButton
  {
    static MatchButton()
    {
      //使用默认的样式 否则会报找不到样式的问题
      DefaultStyleKeyProperty.OverrideMetadata(typeof(MatchButton),
      new FrameworkPropertyMetadata(typeof(MatchButton)));
    }
  }
}
