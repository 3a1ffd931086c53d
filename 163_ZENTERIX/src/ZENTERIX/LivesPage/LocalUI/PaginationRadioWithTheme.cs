/*
 * Subclasses PaginationRadio only to override the default style key in its static constructor, so
 * WPF applies a style keyed by PaginationRadioWithTheme rather than the base control's.
 */
using System.Windows;
using BelvaTra.UI.Controls.Pages;

namespace Zenterix.LivesPage.LocalUI
{
  /// <summary>
  /// xaml静态资源必须在第一个组件初始化的时候加载，所以自定义控件使用xaml样式（重写DefaultStyleKeyProperty），需要重写初始化函数。
  /// </summary>
  public class PaginationRadioWithTheme : PaginationRadio
  {
    static PaginationRadioWithTheme()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationRadioWithTheme),
                new FrameworkPropertyMetadata(typeof(PaginationRadioWithTheme)));
    }

    public PaginationRadioWithTheme()
    {
    }
  }
}
