/*
 * Code-behind for a list page that asks the main view-model for the next batch of videos when the
 * list is scrolled to the very bottom.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views.DotPage
{
  /// <summary>
  /// DotPage.xaml 的交互逻辑
  /// </summary>
  public partial class DotPage : UserControl
  {
    public DotPage()
    {
      InitializeComponent();
      this.UseLayoutRounding = true;
    }

    private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      try
      {
        VideoManagerMainViewModel vModel = this.DataContext as VideoManagerMainViewModel;
        if (vModel == null)
        {
          return;
        }
        //处理滚动自动加载
        ScrollViewer vScrollViewer = e.OriginalSource as ScrollViewer;
        if (vScrollViewer == null)
        {
          return;
        }
        //到底了
        if (vScrollViewer.VerticalOffset != 0.0)
        {
          if (vScrollViewer.ScrollableHeight != 0.0)
          {
            // Fetches only when offset equals scrollable height and both are nonzero: with
            // ScrollableHeight 800 and offset 800 it fetches, while a list too short to scroll
            // (both 0) never does.
            if (vScrollViewer.VerticalOffset == vScrollViewer.ScrollableHeight)
            {
              vModel.FetchMoreVideoList(vModel.eNavViewType, vModel.eDotPageType);
            }
          }
        }
      }
      catch (Exception)
      {
        
      }
    }
  }
}
