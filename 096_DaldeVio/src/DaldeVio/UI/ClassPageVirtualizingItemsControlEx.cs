/*
 * Builds an ItemsControl that lays its items out in a VirtualizingStackPanel. It loads its control
 * template from a XAML resource in the DaldeVio assembly and sets its scrolling and virtualization
 * options, all in the constructor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;

namespace DaldeVio.UI
{
    public class ClassPageVirtualizingItemsControlEx : ItemsControl
    {
        public ClassPageVirtualizingItemsControlEx()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(VirtualizingStackPanel)));
            // The cast below assumes the XAML root is a ControlTemplate; any other root type
            // throws InvalidCastException in the constructor.
            StreamResourceInfo myResourcedll = Application.GetResourceStream(new Uri("/DaldeVio;Component/Theme/ClassPageVirtualizingScrollViewerStyle.xaml", UriKind.RelativeOrAbsolute));
            if (myResourcedll is not null)
            {
                using Stream xamlStream = myResourcedll.Stream;
                var loadedTemplate = XamlReader.Load(xamlStream);
                if (loadedTemplate is not null)
                {
                    this.Template = (ControlTemplate)loadedTemplate;
                }
            }
            ScrollViewer.SetCanContentScroll(this, true);
            ScrollViewer.SetVerticalScrollBarVisibility(this, ScrollBarVisibility.Auto);
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Auto);
            // A cache length of 0 in page units keeps no off-screen pages realized.
            // CanContentScroll set to true lets the panel scroll by item, so virtualization stays
            // active.
            VirtualizingPanel.SetCacheLengthUnit(this, VirtualizationCacheLengthUnit.Page);
            VirtualizingPanel.SetCacheLength(this, new VirtualizationCacheLength(0));
            VirtualizingPanel.SetIsVirtualizingWhenGrouping(this, true);
        }
        public double realPageOffset { set; get; }
    }
}
