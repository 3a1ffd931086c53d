/*
 * Items control whose constructor sets up vertical virtualization. Items go into a
 * VirtualizingStackPanel, the template is loaded from a packaged XAML resource, scrolling is per
 * item, and no pages beyond the viewport are kept realized.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Zenterix.HomePageEx2.UI
{
    public class VirtualizingItemsControlEx : ItemsControl
    {

        public VirtualizingItemsControlEx()
        {
            this.ItemsPanel = new ItemsPanelTemplate(new System.Windows.FrameworkElementFactory(typeof(VirtualizingStackPanel)));
            var info = System.Windows.Application.GetResourceStream(
                new Uri("/Zenterix.HomePageEx2;Component/Resources/VirtualizingScrollViewerStyle.xaml", UriKind.RelativeOrAbsolute));
            // When the stream is null the default template is kept.
            if (info != null)
                using (var sm = info.Stream)
                {
                    var obj = System.Windows.Markup.XamlReader.Load(sm);
                    if (obj != null)
                        this.Template = (System.Windows.Controls.ControlTemplate)obj;
                }

            // Logical, per-item scrolling, which the virtualizing stack panel needs in order to
            // virtualize.
            ScrollViewer.SetCanContentScroll(this, true);
            ScrollViewer.SetVerticalScrollBarVisibility(this, System.Windows.Controls.ScrollBarVisibility.Auto);
            ScrollViewer.SetHorizontalScrollBarVisibility(this, System.Windows.Controls.ScrollBarVisibility.Auto);

            VirtualizingPanel.SetCacheLengthUnit(this, VirtualizationCacheLengthUnit.Page);
            // A cache length of zero pages realizes only the items in view.
            VirtualizingPanel.SetCacheLength(this, new VirtualizationCacheLength(0));
            VirtualizingPanel.SetIsVirtualizingWhenGrouping(this, true);
        }

        public double realPageOffset { get; set; }
    }
}
