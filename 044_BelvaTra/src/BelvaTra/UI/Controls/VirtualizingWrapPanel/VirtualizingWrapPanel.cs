using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace BelvaTra.UI.Controls.VirtualizingWrapPanel
{
    /// <summary>
    /// Wraps items into rows and creates containers only for the rows in view. All items take the
    /// size of the first one in view; the panel scrolls vertically.
    /// </summary>
    public class VirtualizingWrapPanel : VirtualizingPanel, IScrollInfo
    {
        public static readonly DependencyProperty SpacingModeProperty =
            DependencyProperty.Register("SpacingMode", typeof(SpacingMode), typeof(VirtualizingWrapPanel),
                new FrameworkPropertyMetadata(SpacingMode.Uniform, FrameworkPropertyMetadataOptions.AffectsArrange));
        public SpacingMode SpacingMode
        {
            get { return (SpacingMode)GetValue(SpacingModeProperty); }
            set { SetValue(SpacingModeProperty, value); }
        }

        /// <summary>
        /// Pixels one wheel notch scrolls.
        /// </summary>
        public double MouseWheelDelta { get; set; } = 48;

        private Size _itemSize = Size.Empty;
        private Size _extent = new Size(0, 0);
        private Size _viewport = new Size(0, 0);
        private double _verticalOffset;

        protected ScrollUnit ScrollUnit
        {
            get
            {
                ItemsControl owner = ItemsControl.GetItemsOwner(this);
                return owner != null ? GetScrollUnit(owner) : ScrollUnit.Pixel;
            }
        }

        private int ItemCount
        {
            get { return ItemsControl.GetItemsOwner(this)?.Items.Count ?? 0; }
        }

        private int ItemsPerRow(double width)
        {
            if (_itemSize.IsEmpty || _itemSize.Width <= 0 || double.IsInfinity(width))
            {
                return Math.Max(1, ItemCount);
            }
            return Math.Max(1, (int)(width / _itemSize.Width));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            UIElementCollection children = InternalChildren;
            int count = ItemCount;
            if (count == 0)
            {
                RemoveInternalChildRange(0, children.Count);
                UpdateScrollInfo(availableSize, new Size(0, 0));
                return new Size(0, 0);
            }

            int firstIndex = 0;
            int lastIndex = count - 1;
            if (_itemSize.IsEmpty)
            {
                // The first item gives the size every row is laid out with.
                Realize(0, 0);
            }
            int perRow = ItemsPerRow(availableSize.Width);
            if (_itemSize.Height > 0 && !double.IsInfinity(availableSize.Height))
            {
                firstIndex = Math.Min(count - 1, (int)(_verticalOffset / _itemSize.Height) * perRow);
                lastIndex = Math.Min(count - 1, ((int)((_verticalOffset + availableSize.Height) / _itemSize.Height) + 1) * perRow - 1);
            }
            Realize(firstIndex, lastIndex);
            RemoveUnseenChildren(firstIndex, lastIndex);

            Size extent = CalculateExtent(availableSize);
            UpdateScrollInfo(availableSize, extent);
            return new Size(extent.Width, double.IsInfinity(availableSize.Height) ? extent.Height : availableSize.Height);
        }

        /// <summary>
        /// Size of all rows at the measured item size.
        /// </summary>
        protected virtual Size CalculateExtent(Size availableSize)
        {
            int perRow = ItemsPerRow(availableSize.Width);
            int rows = (ItemCount + perRow - 1) / perRow;
            double width = double.IsInfinity(availableSize.Width) ? perRow * _itemSize.Width : availableSize.Width;
            return new Size(width, rows * _itemSize.Height);
        }

        /// <summary>
        /// Creates and measures the containers of the items firstIndex to lastIndex; the first of
        /// them sets the item size.
        /// </summary>
        private void Realize(int firstIndex, int lastIndex)
        {
            UIElementCollection children = InternalChildren;
            IItemContainerGenerator generator = ItemContainerGenerator;
            GeneratorPosition start = generator.GeneratorPositionFromIndex(firstIndex);
            int childIndex = start.Offset == 0 ? start.Index : start.Index + 1;
            using (generator.StartAt(start, GeneratorDirection.Forward, true))
            {
                for (int i = firstIndex; i <= lastIndex; i++, childIndex++)
                {
                    var child = generator.GenerateNext(out bool isNew) as UIElement;
                    if (child == null)
                    {
                        break;
                    }
                    if (isNew)
                    {
                        if (childIndex >= children.Count)
                        {
                            AddInternalChild(child);
                        }
                        else
                        {
                            InsertInternalChild(childIndex, child);
                        }
                        generator.PrepareItemContainer(child);
                    }
                    child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    if (i == firstIndex)
                    {
                        _itemSize = child.DesiredSize;
                    }
                }
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            IItemContainerGenerator generator = ItemContainerGenerator;
            int perRow = ItemsPerRow(finalSize.Width);
            double free = Math.Max(0, finalSize.Width - perRow * _itemSize.Width);
            double startX = 0;
            double gap = 0;
            switch (SpacingMode)
            {
                case SpacingMode.Uniform:
                    gap = free / (perRow + 1);
                    startX = gap;
                    break;
                case SpacingMode.StartAndEndOnly:
                    startX = free / 2;
                    break;
            }
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));
                int row = itemIndex / perRow;
                int col = itemIndex % perRow;
                InternalChildren[i].Arrange(new Rect(startX + col * (_itemSize.Width + gap), row * _itemSize.Height - _verticalOffset,
                    _itemSize.Width, _itemSize.Height));
            }
            return finalSize;
        }

        private void RemoveUnseenChildren(int firstIndex, int lastIndex)
        {
            IItemContainerGenerator generator = ItemContainerGenerator;
            for (int i = InternalChildren.Count - 1; i >= 0; i--)
            {
                var position = new GeneratorPosition(i, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(position);
                if (itemIndex < firstIndex || itemIndex > lastIndex)
                {
                    generator.Remove(position, 1);
                    RemoveInternalChildRange(i, 1);
                }
            }
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
            }
            InvalidateMeasure();
        }

        private void UpdateScrollInfo(Size viewport, Size extent)
        {
            if (double.IsInfinity(viewport.Height))
            {
                viewport.Height = extent.Height;
            }
            if (viewport != _viewport || extent != _extent)
            {
                _viewport = viewport;
                _extent = extent;
                _verticalOffset = Math.Max(0, Math.Min(_verticalOffset, extent.Height - viewport.Height));
                ScrollOwner?.InvalidateScrollInfo();
            }
        }

        #region IScrollInfo
        public bool CanVerticallyScroll { get; set; }

        public bool CanHorizontallyScroll { get; set; }

        public double ExtentWidth
        {
            get { return _extent.Width; }
        }

        public double ExtentHeight
        {
            get { return _extent.Height; }
        }

        public double ViewportWidth
        {
            get { return _viewport.Width; }
        }

        public double ViewportHeight
        {
            get { return _viewport.Height; }
        }

        public double HorizontalOffset
        {
            get { return 0; }
        }

        public double VerticalOffset
        {
            get { return _verticalOffset; }
        }

        public ScrollViewer ScrollOwner { get; set; }

        private double LineAmount
        {
            get { return ScrollUnit == ScrollUnit.Item && !_itemSize.IsEmpty ? _itemSize.Height : 16; }
        }

        /// <summary>
        /// Whole rows that fit in the view, at least one; negative, as it scrolls up.
        /// </summary>
        protected double GetPageUpScrollAmount()
        {
            return -GetPageDownScrollAmount();
        }

        protected double GetPageDownScrollAmount()
        {
            if (_itemSize.IsEmpty || _itemSize.Height <= 0)
            {
                return ViewportHeight;
            }
            return Math.Max(1, Math.Floor(ViewportHeight / _itemSize.Height)) * _itemSize.Height;
        }

        public void LineUp()
        {
            SetVerticalOffset(VerticalOffset - LineAmount);
        }

        public void LineDown()
        {
            SetVerticalOffset(VerticalOffset + LineAmount);
        }

        public void LineLeft()
        {
        }

        public void LineRight()
        {
        }

        public void PageUp()
        {
            SetVerticalOffset(VerticalOffset + (ScrollUnit == ScrollUnit.Pixel ? -ViewportHeight : GetPageUpScrollAmount()));
        }

        public void PageDown()
        {
            SetVerticalOffset(VerticalOffset + (ScrollUnit == ScrollUnit.Pixel ? ViewportHeight : GetPageDownScrollAmount()));
        }

        public void PageLeft()
        {
        }

        public void PageRight()
        {
        }

        public void MouseWheelUp()
        {
            SetVerticalOffset(VerticalOffset - MouseWheelDelta);
        }

        public void MouseWheelDown()
        {
            SetVerticalOffset(VerticalOffset + MouseWheelDelta);
        }

        public void MouseWheelLeft()
        {
        }

        public void MouseWheelRight()
        {
        }

        public void SetHorizontalOffset(double offset)
        {
        }

        public void SetVerticalOffset(double offset)
        {
            offset = Math.Max(0, Math.Min(offset, ExtentHeight - ViewportHeight));
            if (offset != _verticalOffset)
            {
                _verticalOffset = offset;
                ScrollOwner?.InvalidateScrollInfo();
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Scrolls just enough to show the row of the given child.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            int childIndex = InternalChildren.IndexOf(visual as UIElement);
            if (childIndex < 0 || _itemSize.IsEmpty)
            {
                return rectangle;
            }
            int itemIndex = ItemContainerGenerator.IndexFromGeneratorPosition(new GeneratorPosition(childIndex, 0));
            double top = itemIndex / ItemsPerRow(_viewport.Width) * _itemSize.Height;
            if (top < _verticalOffset)
            {
                SetVerticalOffset(top);
            }
            else if (top + _itemSize.Height > _verticalOffset + ViewportHeight)
            {
                SetVerticalOffset(top + _itemSize.Height - ViewportHeight);
            }
            return rectangle;
        }
        #endregion
    }
}
