using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UI.Adorner.UI
{
    /// <summary>
    /// Shows an AdornerView centred over the adorned element. A view still shown by an earlier
    /// hover adorner is moved here.
    /// </summary>
    public class HoverAdorner : System.Windows.Documents.Adorner
    {
        private readonly AdornerView _view;

        public HoverAdorner(UIElement adornedElement, AdornerView view) : base(adornedElement)
        {
            _view = view;
            if (VisualTreeHelper.GetParent(view) is HoverAdorner oldAdorner)
            {
                oldAdorner.RemoveVisualChild(view);
            }
            AddVisualChild(view);
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _view;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _view.Measure(constraint);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size size = _view.DesiredSize;
            Size adorned = AdornedElement.RenderSize;
            _view.Arrange(new Rect(new Point((adorned.Width - size.Width) / 2, (adorned.Height - size.Height) / 2), size));
            return finalSize;
        }
    }
}
