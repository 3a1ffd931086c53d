/*
 * Draws a single subscribe item by passing the drawing context and a fixed rectangle to the parent
 * SubScribeOwnDraw, which does the painting. SetParent links the parent and hooks left clicks.
 * SetShowInfo swaps in the item and forces a repaint. A click is sent back to the parent with a
 * flag that says whether it hit the button area.
 */
using Zenterix.Subscribe.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.Subscribe.Ui
{
    public class SubScribeOwnDrawSelItem : UserControl
    {
        static SubScribeOwnDrawSelItem()
        {
            // Overrides the default style key so that theme style lookup uses this control's own
            // type and not UserControl's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubScribeOwnDrawSelItem), new FrameworkPropertyMetadata(typeof(SubScribeOwnDrawSelItem)));
        }

        private SubScribeOwnDraw _parentCtrl = null;
        private SubscribeItem _subscribeItem = null;
        public Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
        private int _selectIndex = -1;
        const int _itemWidth = 340;
        const int _itemHeight = 105;

        public void SetParent(SubScribeOwnDraw parentCtrl)
        {
            _parentCtrl = parentCtrl;
            // Until this runs, clicks are not hooked and DrawItem draws nothing, because both
            // paths go through the parent.
            MouseLeftButtonDown += OnMouseLeftButtonDown;
        }

        public void SetShowInfo(SubscribeItem info, int selectIndex)
        {
            _subscribeItem = info;
            _selectIndex = selectIndex;
            InvalidateVisual();
        }

        public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point ps = e.GetPosition(this);
            // The hit box sits a fixed distance from the parent's current width. For example, a
            // width of 340 gives x from 251 to 316 and y from 19 to 34.
            Rect rcClickButton = new Rect(_parentCtrl._curWidth - 89, 19, 65, 15);
            if (_parentCtrl != null)
            {
                _parentCtrl.OnClickEvent(ref _subscribeItem, rcClickButton.Contains(ps));
            }
        }

        private void DrawItem(ref DrawingContext dc)
        {
            if (_subscribeItem != null && _parentCtrl != null)
            {
                // The item is drawn 7 units in from the top-left corner, with the parent's width
                // and the fixed item height.
                _parentCtrl.DrawItem(ref dc, ref _subscribeItem, new Rect(7, 7, _parentCtrl._curWidth, _itemHeight), true);
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                // Any exception while drawing is swallowed, so a failed draw leaves the control
                // blank for that frame.
                DrawItem(ref dc);
            }
            catch (Exception)
            {

            }
           
        }
    }
}
