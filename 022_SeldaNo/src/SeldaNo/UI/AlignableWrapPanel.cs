/*
 * Wrap panel that lays children out left to right, starting a new line when the next child would
 * pass the available width, and aligns each line left, centre or right. MeasureOverride and
 * ArrangeOverride apply the same line-break rule to the children's desired sizes, so the lines
 * found while measuring match those arranged. ArrangeLine then places one line's children. A child
 * wider than the whole width gets a line of its own.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SeldaNo.UI
{
    public class AlignableWrapPanel : Panel
    {
        /// <summary>
        /// Registered with AffectsArrange only, since alignment moves children within their lines
        /// but does not change the measured size. Left is the default.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment),
            typeof(AlignableWrapPanel),
            new FrameworkPropertyMetadata(HorizontalAlignment.Left, FrameworkPropertyMetadataOptions.AffectsArrange));

        //
        // 摘要: 
        //     获取或设置控件内容的水平对齐方式。
        //
        // 返回结果: 
        //     子控件中内容的水平对齐方式。默认值为 System.Windows.HorizontalAlignment.Left。
        public HorizontalAlignment HorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Size panelSize = new Size();
            Size lineSize = new Size();
            foreach (UIElement child in InternalChildren)
            {
                // Each child is measured against the full constraint, not the width left on the
                // line. With an infinite width no child ever exceeds it, so all children stay on
                // one line.
                child.Measure(constraint);
                Size childSize = child.DesiredSize;
                // Example with width 100 and children of width 40, 50 and 30: 40 and 50 share a
                // line of width 90, then 90 + 30 exceeds 100, so that line is closed and 30 starts
                // the next. If the first child on an empty line already exceeds the width, a line
                // of zero height is closed.
                if (lineSize.Width + childSize.Width > constraint.Width) //exceed!
                {
                    panelSize.Width = Math.Max(lineSize.Width, panelSize.Width);
                    panelSize.Height += lineSize.Height;
                    lineSize = childSize;
                    if (childSize.Width > constraint.Width) //Exceed by self!
                    {
                        panelSize.Width = Math.Max(childSize.Width, panelSize.Width);
                        panelSize.Height += childSize.Height;
                        lineSize = new Size();
                    }
                }
                else //add to line
                {
                    lineSize.Width += childSize.Width;
                    lineSize.Height = Math.Max(childSize.Height, lineSize.Height);
                }
            }
            // The last open line is never closed inside the loop, so it is added here.
            panelSize.Width = Math.Max(lineSize.Width, panelSize.Width);
            panelSize.Height += lineSize.Height;
            return panelSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            int firstInLine = 0;
            Size lineSize = new Size();
            double accumulatedHeight = 0;
            UIElementCollection children = InternalChildren;
            for (int i = 0; i < children.Count; i++)
            {
                Size sz = children[i].DesiredSize;
                if (lineSize.Width + sz.Width > arrangeBounds.Width) //need to switch to another line
                {
                    ArrangeLine(accumulatedHeight, lineSize, arrangeBounds.Width, firstInLine, i);
                    accumulatedHeight += lineSize.Height;
                    lineSize = sz;
                    // The oversized child is arranged alone and firstInLine moves past it. If that
                    // child was the last one, the final check below arranges nothing more.
                    if (sz.Width > arrangeBounds.Width) //the element is wider then the constraint - give it a separate line
                    {
                        ArrangeLine(accumulatedHeight, sz, arrangeBounds.Width, i, i + 1);
                        accumulatedHeight += lineSize.Height;
                        lineSize = new Size();
                        firstInLine = i + 1;
                    }
                    else
                    {
                        firstInLine = i;
                    }
                }
                else //continue to accumulate a line
                {
                    lineSize.Width += sz.Width;
                    lineSize.Height = Math.Max(sz.Height, lineSize.Height);
                }
            }
            if (firstInLine < children.Count)
                ArrangeLine(accumulatedHeight, lineSize, arrangeBounds.Width, firstInLine, children.Count);
            // Returns the whole size the panel was given, not the measured size.
            return arrangeBounds;
        }


        private void ArrangeLine(double y, Size lineSize, double boundsWidth, int start, int end)
        {
            double x = 0;
            // Left, and any value other than Center or Right, starts at 0. For a line of width 90
            // in bounds of 100, Center gives x = 5 and Right gives x = 10. An oversized child
            // gives a negative x.
            if (HorizontalContentAlignment == HorizontalAlignment.Center)
            {
                x = (boundsWidth - lineSize.Width) / 2;
            }
            else if (HorizontalContentAlignment == HorizontalAlignment.Right)
            {
                x = boundsWidth - lineSize.Width;
            }

            UIElementCollection children = InternalChildren;
            for (int i = start; i < end; i++)
            {
                UIElement child = children[i];
                // Each child gets the full line height, so shorter children are placed in a slot
                // as tall as the line.
                child.Arrange(new Rect(x, y, child.DesiredSize.Width, lineSize.Height));
                x += child.DesiredSize.Width;
            }
        }
    }
}
