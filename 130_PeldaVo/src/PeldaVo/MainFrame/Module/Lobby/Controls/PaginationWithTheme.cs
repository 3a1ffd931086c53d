/*
 * Renders a page selector made of first and last page buttons taken from the template, plus a
 * window of page buttons that code rebuilds around the current page, with ellipsis text blocks
 * shown when pages are skipped. Each change to MaxPageCount, PageIndex or MaxPageInterval calls
 * Update, which does nothing until OnApplyTemplate has fetched the template parts. Clicking a page
 * button raises the bubbling Click event and then writes the button's Tag into PageIndex, which
 * runs Update again. MaxPageCount also sets the control's own visibility, hiding it when there is
 * one page or fewer.
 */
using BelvaTra;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PeldaVo.MainFrame.Module.Lobby.Controls
{
    public class PaginationWithTheme : Control
    {
        /// <summary>
        /// Template part names looked up in OnApplyTemplate; the two button parts are used without
        /// null checks, so the template must supply them as PaginationRadioWithTheme.
        /// </summary>
        private const string ElementButtonFirst = "PART_ButtonFirst";
        private const string ElementTextBlockLeft = "PART_TextBlockLeft";
        private const string ElementPanelMain = "PART_PanelMain";
        private const string ElementTextBlockRight = "PART_TextBlockRight";
        private const string ElementButtonLast = "PART_ButtonLast";

        /// <summary>
        /// Group name given to the first and last buttons once, in OnApplyTemplate, and to every
        /// button Update creates, so later changes reach only newly created buttons.
        /// </summary>
        public static readonly DependencyProperty sGroupNameProperty = DependencyProperty.Register("sGroupName",
            typeof(string), typeof(PaginationWithTheme), new PropertyMetadata("pagegroup"));

        /// <summary>
        /// Coerced to at least 1, so 0 or -5 is stored as 1. PageIndex is only coerced when it is
        /// itself set, so the change callback pulls it down by hand: with PageIndex 9, setting the
        /// count to 6 sets PageIndex to 6.
        /// </summary>
        public static readonly DependencyProperty MaxPageCountProperty = DependencyProperty.Register("MaxPageCount",
            typeof(int), typeof(PaginationWithTheme), new PropertyMetadata(1, (o, args) =>
            {
                if (o is PaginationWithTheme ctrl)
                {
                    if (args.NewValue is int value)
                    {
                        if (ctrl.MaxPageCount < 1)
                        {
                            ctrl.PageIndex = 1;
                        }
                        else if (ctrl.PageIndex > ctrl.MaxPageCount)
                        {
                            ctrl.PageIndex = ctrl.MaxPageCount;
                        }

                        // This callback is the only place the control is made visible again after
                        // Update collapses it for a single page.
                        ctrl.Visibility = value > 1 ? Visibility.Visible : Visibility.Collapsed;
                        ctrl.Update();
                    }
                }
            }, (o, value) =>
            {
                if (o is PaginationWithTheme ctrl)
                {
                    int iMaxPageCount = (int)value;
                    if (iMaxPageCount < 1)
                    {
                        return 1;
                    }
                    else
                    {
                        return iMaxPageCount;
                    }
                }
                else
                {
                    return 1;
                }
            }));

        /// <summary>
        /// Clamped against the page count at the moment it is set: with MaxPageCount 5, 9 becomes
        /// 5, -2 becomes 0 and 3 stays 3.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register("PageIndex",
            typeof(int), typeof(PaginationWithTheme), new PropertyMetadata(1, (o, args) =>
            {
                if (o is PaginationWithTheme ctrl)
                {
                    if (args.NewValue is int value)
                    {
                        ctrl.Update();
                    }
                }
            }, (o, value) =>
            {
                if (o is PaginationWithTheme ctrl)
                {
                    int iPageIndex = (int)value;

                    if (iPageIndex < 0)
                    {
                        return 0;
                    }
                    else if (iPageIndex > ctrl.MaxPageCount)
                    {
                        return ctrl.MaxPageCount;
                    }
                    else
                    {
                        return iPageIndex;
                    }
                }
                else
                {
                    return 1;
                }
            }));



        /// <summary>
        /// Number of pages shown on each side of the current page is this value minus one; 0 hides
        /// all navigation. Negative values fail validation, so SetValue throws ArgumentException.
        /// </summary>
        public static readonly DependencyProperty MaxPageIntervalProperty = DependencyProperty.Register(
            "MaxPageInterval", typeof(int),
            typeof(PaginationWithTheme), new PropertyMetadata(4, (sender, e) =>
            {
                if (sender is PaginationWithTheme ctrl)
                {
                    ctrl.Update();
                }
            }), value => (int)value >= 0);

        /// <summary>
        /// Raised on the clicked page button, not on this control, and bubbles up through it, so
        /// handlers attached here see that button as the source.
        /// </summary>
        public static RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
                typeof(PaginationWithTheme));

        public static readonly DependencyProperty EllipsisForegroundProperty =
            DependencyProperty.Register("EllipsisForeground", typeof(SolidColorBrush),
                typeof(PaginationWithTheme));

        static PaginationWithTheme()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationWithTheme),
                new FrameworkPropertyMetadata(typeof(PaginationWithTheme)));
        }

        private PaginationRadioWithTheme _buttonFirst;
        private TextBlock _textBlockLeft;
        private Panel _panelMain;
        private TextBlock _textBlockRight;
        private PaginationRadioWithTheme _buttonLast;

        /// <summary>
        /// Guards Update against running before the template parts exist.
        /// </summary>
        private bool bApplyTemplate = false;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            bApplyTemplate = true;
            _buttonFirst = GetTemplateChild(ElementButtonFirst) as PaginationRadioWithTheme;
            _textBlockLeft = GetTemplateChild(ElementTextBlockLeft) as TextBlock;
            _panelMain = GetTemplateChild(ElementPanelMain) as Panel;
            _textBlockRight = GetTemplateChild(ElementTextBlockRight) as TextBlock;
            _buttonLast = GetTemplateChild(ElementButtonLast) as PaginationRadioWithTheme;

            _buttonFirst.GroupName = sGroupName;
            _buttonLast.GroupName = sGroupName;
            _buttonFirst.Click += OnButtonClicked;
            _buttonLast.Click += OnButtonClicked;
            // Property changes made before the template was applied returned early from Update, so
            // the current values are applied here.
            Update();
        }

        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception, such as a null or non-numeric Tag, is swallowed and leaves
                // PageIndex unchanged, although Click has already been raised.
                if (sender is PaginationRadioWithTheme Ctrl && Ctrl != null)
                {
                    // Update sets Tag on the last and middle buttons to their page number as a
                    // string; this is what gets parsed below.
                    object oData = Ctrl.Tag;
                    var routedEventArgs = new RoutedEventArgs(ClickEvent, Ctrl);
                    // Raised before PageIndex changes, so Click handlers still read the old page.
                    Ctrl.RaiseEvent(routedEventArgs);
                    // Goes through coercion and the change callback, so Update rebuilds the window
                    // and discards the clicked button if it was a middle one.
                    this.PageIndex = int.Parse(oData.ToString());
                }
            }
            catch
            {
            }
        }

        public string sGroupName
        {
            get => (string)GetValue(sGroupNameProperty);
            set => SetValue(sGroupNameProperty, value);
        }

        public int MaxPageCount
        {
            get => (int)GetValue(MaxPageCountProperty);
            set => SetValue(MaxPageCountProperty, value);
        }

        public int PageIndex
        {
            get => (int)GetValue(PageIndexProperty);
            set => SetValue(PageIndexProperty, value);
        }

        public int MaxPageInterval
        {
            get => (int)GetValue(MaxPageIntervalProperty);
            set => SetValue(MaxPageIntervalProperty, value);
        }

        private void Update()
        {
            if (!bApplyTemplate)
            {
                return;
            }

            // With an interval of 0 no page buttons or ellipses are shown at all.
            if (MaxPageInterval == 0)
            {
                _buttonFirst.Visibility = Visibility.Collapsed;
                _buttonLast.Visibility = Visibility.Collapsed;
                _textBlockLeft.Visibility = Visibility.Collapsed;
                _textBlockRight.Visibility = Visibility.Collapsed;
                _panelMain.Children.Clear();
                return;
            }

            // Nothing else is drawn here; the control stays collapsed until MaxPageCount rises
            // above 1.
            if (MaxPageCount <= 1)
            {
                this.Visibility = Visibility.Collapsed;
                return;
            }

            _buttonLast.Tag = MaxPageCount.ToString();
            _buttonLast.Content = MaxPageCount.ToString();

            // An ellipsis appears when pages lie between an end button and the window. With
            // interval 4, PageIndex 6 gives 5 > 4, so the left one is shown because page 2 is
            // skipped; PageIndex 5 fills pages 2 to 4 and hides it.
            _textBlockLeft.Visibility = (PageIndex - 1) > MaxPageInterval ? Visibility.Visible : Visibility.Collapsed;
            _textBlockRight.Visibility =
                (MaxPageCount - PageIndex) > MaxPageInterval ? Visibility.Visible : Visibility.Collapsed;

            _panelMain.Children.Clear();

            // Pages 1 and MaxPageCount are represented by the first and last buttons, so only a
            // page strictly between them gets its own checked button in the panel.
            if (PageIndex > 1 && PageIndex < MaxPageCount)
            {
                var ctrl = new PaginationRadioWithTheme
                {
                    Content = PageIndex.ToString(),
                    Tag = PageIndex.ToString(),
                    GroupName = sGroupName,
                    Margin = new Thickness(2),
                    IsChecked = true
                };
                ctrl.Click += OnButtonClicked;
                _panelMain.Children.Add(ctrl);
            }
            else if (PageIndex == 1)
            {
                _buttonFirst.IsChecked = true;
            }
            else
            {
                _buttonLast.IsChecked = true;
            }


            // Walks down from the current page, adding at most interval minus one buttons and
            // stopping before page 1. With interval 4 and PageIndex 8 it adds 7, 6 and 5; with
            // PageIndex 3 it adds 2, then stops at 1.
            int Left = PageIndex;

            for (int i = 0; i < this.MaxPageInterval - 1; i++)
            {
                if ((--Left) <= 1)
                {
                    break;
                }

                var ctrlRadio = new PaginationRadioWithTheme
                {
                    Content = Left.ToString(),
                    Tag = Left.ToString(),
                    GroupName = sGroupName,
                    Margin = new Thickness(2),
                };
                ctrlRadio.Click += OnButtonClicked;
                // Inserting at the front keeps the pages in ascending order, since the walk goes
                // downward.
                this._panelMain.Children.Insert(0, ctrlRadio);
            }


            int Right = PageIndex;
            // Mirror of the left walk, stopping before MaxPageCount, which the last button shows.
            // With count 20, PageIndex 8 and interval 4 it adds 9, 10 and 11.
            for (int i = 0; i < this.MaxPageInterval - 1; i++)
            {
                if (++Right >= MaxPageCount)
                {
                    break;
                }

                var ctrlRadio = new PaginationRadioWithTheme
                {
                    Content = Right.ToString(),
                    Tag = Right.ToString(),
                    GroupName = sGroupName,
                    Margin = new Thickness(2),
                };
                ctrlRadio.Click += OnButtonClicked;
                this._panelMain.Children.Add(ctrlRadio);
            }
        }

        /// <summary>
        /// Handlers added here receive the Click raised by any page button as it bubbles up.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add => AddHandler(ClickEvent, value);
            remove => RemoveHandler(ClickEvent, value);
        }

        public SolidColorBrush EllipsisForeground
        {
            get => (SolidColorBrush)GetValue(EllipsisForegroundProperty);
            set => SetValue(EllipsisForegroundProperty, value);
        }
    }
}
