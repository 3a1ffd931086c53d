/*
 * Wrap panel that measures exactly as its base does but reports a scroll extent 80 units taller,
 * leaving room below the last row.
 */
using BelvaTra.UI.Controls.VirtualizingWrapPanel;

namespace Zenterix.HomePageEx2.UI
{
    public class VirtualizingWrapPanelEx : VirtualizingWrapPanel
    {
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            availableSize = base.MeasureOverride(availableSize);
            return availableSize;
        }

        protected override System.Windows.Size CalculateExtent(System.Windows.Size availableSize)
        {
            var size = base.CalculateExtent(availableSize);
            // Added on every extent calculation, since the base value is recomputed each time.
            size.Height += 80;
            return size;
        }
    }
}
