/*
 * Shows a page navigator made of a fixed first-page button, a left ellipsis, a row of page buttons
 * around the current page, a right ellipsis and a fixed last-page button, all taken from the
 * control template by their PART names. Changes to MaxPageCount, PageIndex or MaxPageInterval call
 * Update, which rebuilds the row from scratch, but only after OnApplyTemplate has fetched the
 * parts. Each page button sends its click to OnButtonClicked, which raises the bubbling Click
 * event and then sets PageIndex from the button's Tag, so a click leads back into Update.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Person.LocalUI
{
    public class Pagination : Control
    {
 
        #region <<<<<<<<<<< Properties <<<<<<<<<<<

        /// <summary>
        /// The template must supply the two buttons as PaginationRadio, the text blocks as
        /// TextBlock and the main part as a Panel; otherwise the as-casts yield null and the later
        /// dereferences throw.
        /// </summary>
        const string ElementButtonFirst = "PART_ButtonFirst";
        const string ElementTextBlockLeft = "PART_TextBlockLeft";
        const string ElementPanelMain = "PART_PanelMain";
        const string ElementTextBlockRight = "PART_TextBlockRight";
        const string ElementButtonLast = "PART_ButtonLast";

        PaginationRadio _buttonFirst;
        TextBlock _textBlockLeft;
        Panel _panelMain;
        TextBlock _textBlockRight;
        PaginationRadio _buttonLast;
        /// <summary>
        /// Property values set before the template exists, such as those from XAML, make Update
        /// return early instead of touching parts that are still null.
        /// </summary>
        bool bApplyTemplate;

        #endregion >>>>>>>>>>> Properties >>>>>>>>>>>
        #region <<<<<<<<<<< Register Dependency Property <<<<<<<<<<<

        public static readonly DependencyProperty sGroupNameProperty;

        public static readonly DependencyProperty MaxPageCountProperty;

        public static readonly DependencyProperty PageIndexProperty;

        public static readonly DependencyProperty MaxPageIntervalProperty;

        static Pagination()
        {
            sGroupNameProperty = DependencyProperty.Register("sGroupName", typeof(string), typeof(Pagination), new PropertyMetadata("pagegroup"));
            // Coercion below has already raised the new count to at least 1. PageIndex is coerced
            // only when PageIndex itself is set, so a lower count pulls it down here instead. For
            // example, PageIndex 8 with MaxPageCount set to 5 becomes 5, and that change runs
            // Update through the PageIndex callback before this callback runs Update again.
            MaxPageCountProperty = DependencyProperty.Register("MaxPageCount", typeof(int), typeof(Pagination), new PropertyMetadata(1, delegate (DependencyObject o, DependencyPropertyChangedEventArgs args)
            {
                var s = o as Pagination;
                if (s != null && args.NewValue is int)
                {
                    var c = (int)args.NewValue;
                    if (s.MaxPageCount < 1) s.PageIndex = 1;
                    else if (s.PageIndex > s.MaxPageCount) s.PageIndex = s.MaxPageCount;
                    // This is the only place that makes the control visible again, because Update
                    // can only collapse it.
                    s.Visibility = c > 1 ? Visibility.Visible : Visibility.Collapsed;
                    s.Update();
                }
            }, delegate (DependencyObject o, object value)
            {
                // Setting 0 or a negative count stores 1.
                if (!(o is Pagination)) return 1;
                var c = (int)value;
                if (c < 1) return 1;
                return c;
            }));
            PageIndexProperty = DependencyProperty.Register("PageIndex", typeof(int), typeof(Pagination)
                , new PropertyMetadata(1, delegate (DependencyObject o, DependencyPropertyChangedEventArgs args)
                {
                    var s = o as Pagination;
                    if (s != null && args.NewValue is int)
                    {
                        var c = (int)args.NewValue;
                        s.Update();
                    }
                }, delegate (DependencyObject o, object value)
                {
                    // Clamps to the range 0..MaxPageCount using the count at the time of setting.
                    // With MaxPageCount 10, setting 15 stores 10 and setting -3 stores 0.
                    var s = o as Pagination;
                    if (s == null) return 1;
                    var c = (int)value;
                    if (c < 0) return 0;
                    if (c > s.MaxPageCount) return s.MaxPageCount;
                    return c;
                }));
            // The default is 4; the validate callback rejects negatives with an ArgumentException,
            // and 0 makes Update hide all buttons.
            MaxPageIntervalProperty = DependencyProperty.Register("MaxPageInterval", typeof(int), typeof(Pagination)
                , new PropertyMetadata(4, delegate (DependencyObject o, DependencyPropertyChangedEventArgs args)
                {
                    var s = o as Pagination;
                    if (s != null) s.Update();
                }), delegate (object value) { return (int)value >= 0; });
            // Raised on the clicked page button itself, so it bubbles up through this control to
            // handlers added through Click, with the button as source.
            ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Pagination));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Pagination), new FrameworkPropertyMetadata(typeof(Pagination)));
            EllipsisForegroundProperty = DependencyProperty.Register("EllipsisForeground", typeof(SolidColorBrush), typeof(Pagination));
        }

        #endregion >>>>>>>>>>> Register Dependency Property >>>>>>>>>>>
        #region <<<<<<<<<<< Getter & Setter <<<<<<<<<<<
        /// <summary>
        /// 导航栏按钮Group分组名
        /// </summary>
        public string sGroupName
        {
            get => (string)GetValue(sGroupNameProperty);
            set => SetValue(sGroupNameProperty, value);
        }

        /// <summary>
        /// 获取或设置最大页号
        /// </summary>
        public int MaxPageCount
        {
            get => (int)GetValue(MaxPageCountProperty);
            set => SetValue(MaxPageCountProperty, value);
        }

        /// <summary>
        /// 获取或设置当前页号
        /// </summary>
        public int PageIndex
        {
            get => (int)GetValue(PageIndexProperty);
            set => SetValue(PageIndexProperty, value);
        }

        /// <summary>
        /// 获取或设置页按钮最大数
        /// </summary>
        public int MaxPageInterval
        {
            get => (int)GetValue(MaxPageIntervalProperty);
            set => SetValue(MaxPageIntervalProperty, value);
        }

        #endregion >>>>>>>>>>> Getter & Setter >>>>>>>>>>>
        #region <<<<<<<<<<< Override <<<<<<<<<<<

        /// <summary>
        /// Records that the template is applied, fetches the parts, hooks the fixed buttons and
        /// builds the row once. The group name is copied to the fixed buttons only here, while each
        /// Update gives new row buttons the current sGroupName.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            bApplyTemplate = true;
            _buttonFirst = GetTemplateChild(ElementButtonFirst) as PaginationRadio;
            _textBlockLeft = GetTemplateChild(ElementTextBlockLeft) as TextBlock;
            _panelMain = GetTemplateChild(ElementPanelMain) as Panel;
            _textBlockRight = GetTemplateChild(ElementTextBlockRight) as TextBlock;
            _buttonLast = GetTemplateChild(ElementButtonLast) as PaginationRadio;
            _buttonFirst.GroupName = sGroupName;
            _buttonLast.GroupName = sGroupName;
            _buttonFirst.Click += OnButtonClicked;
            _buttonLast.Click += OnButtonClicked;
            Update();
        }


        #endregion >>>>>>>>>>> Override >>>>>>>>>>>
        #region <<<<<<<<<<< Event <<<<<<<<<<<

        /// <summary>
        /// Tag holds the page number as a string; Update sets it on the last button and on the row
        /// buttons. Click handlers run before PageIndex changes, so they still read the previous
        /// page. Any exception, such as a null or non-numeric Tag or one thrown by a handler, is
        /// swallowed and leaves PageIndex unchanged.
        /// </summary>
        void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as PaginationRadio;
                if (btn != null)
                {
                    var index = btn.Tag;
                    var e0 = new RoutedEventArgs(Pagination.ClickEvent, btn);
                    btn.RaiseEvent(e0);
                    PageIndex = int.Parse(index.ToString());
                }
            }
            catch { }
        }
        /// <summary>
        /// 导航栏按钮被单击时发生
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(Pagination.ClickEvent, value); }
            remove { RemoveHandler(Pagination.ClickEvent, value); }
        }

        #endregion >>>>>>>>>>> Event >>>>>>>>>>>

        /// <summary>
        /// With MaxPageCount 20, PageIndex 7 and MaxPageInterval 4, the last button shows 20 and
        /// the row becomes 4 5 6 7 8 9 10 with 7 checked. Both ellipses show, because 7 - 1 = 6
        /// &gt; 4 and 20 - 7 = 13 &gt; 4. With PageIndex 5 the row starts at 2 next to the first
        /// button, and the left ellipsis hides because 4 is not greater than 4.
        /// </summary>
        void Update()
        {
            if (!bApplyTemplate) return;

            // This hides the parts and empties the row but leaves the control itself visible.
            if (MaxPageInterval == 0)
            {
                _buttonFirst.Visibility = Visibility.Collapsed;
                _buttonLast.Visibility = Visibility.Collapsed;
                _textBlockLeft.Visibility = Visibility.Collapsed;
                _textBlockRight.Visibility = Visibility.Collapsed;
                _panelMain.Children.Clear();
                return;
            }

            if (MaxPageCount <= 1)
            {
                Visibility = Visibility.Collapsed;
                return;
            }

            _buttonLast.Tag = MaxPageCount.ToString();
            _buttonLast.Content = MaxPageCount.ToString();
            // An ellipsis shows only when a gap exists between a fixed button and the nearest page
            // in the row.
            _textBlockLeft.Visibility = PageIndex - 1 > MaxPageInterval ? Visibility.Visible : Visibility.Collapsed;
            _textBlockRight.Visibility = MaxPageCount - PageIndex > MaxPageInterval ? Visibility.Visible : Visibility.Collapsed;

            // Both fixed buttons are unchecked first, so a check left from an earlier page does
            // not survive.
            _buttonFirst.IsChecked = false;
            _buttonLast.IsChecked = false;

            _panelMain.Children.Clear();
            // A page strictly between the ends goes into the row. Page 1 checks the first button,
            // and any other value, either the last page or the 0 that coercion allows, checks the
            // last button.
            if (PageIndex > 1 && PageIndex < MaxPageCount)
            {
                var btn = new PaginationRadio { Content = PageIndex.ToString(), Tag = PageIndex.ToString(), GroupName = sGroupName, Margin = new Thickness(2) };
                btn.IsChecked = true;
                btn.Click += OnButtonClicked;
                _panelMain.Children.Add(btn);
            }
            else if (PageIndex == 1) _buttonFirst.IsChecked = true;
            else _buttonLast.IsChecked = true;

            // Adds at most MaxPageInterval - 1 lower pages, inserting each at index 0 so the row
            // stays ascending, and stops before page 1, which the first button shows.
            var temp = PageIndex;
            for (var i = 0; i < MaxPageInterval - 1; i++)
            {
                if ((--temp) <= 1) break;
                var btn = new PaginationRadio { Content = temp.ToString(), Tag = temp.ToString(), GroupName = sGroupName, Margin = new Thickness(2) };
                btn.Click += OnButtonClicked;
                _panelMain.Children.Insert(0, btn);
            }
            temp = PageIndex;
            // Works like the loop above, appending higher pages and stopping before MaxPageCount,
            // which the last button shows.
            for (var i = 0; i < MaxPageInterval - 1; i++)
            {
                if ((++temp) >= MaxPageCount) break;
                var btn = new PaginationRadio { Content = temp.ToString(), Tag = temp.ToString(), GroupName = sGroupName, Margin = new Thickness(2) };
                btn.Click += OnButtonClicked;
                _panelMain.Children.Add(btn);
            }
        }


        public static RoutedEvent ClickEvent;

        public static readonly DependencyProperty EllipsisForegroundProperty;

        public SolidColorBrush EllipsisForeground
        {
            get { return (SolidColorBrush)GetValue(EllipsisForegroundProperty); }
            set { SetValue(EllipsisForegroundProperty, value); }
        }
    }
}
