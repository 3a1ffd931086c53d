/*
 * A button-based control for one history entry that draws itself from a template styled for its
 * own type. When that template is applied it hooks two named parts: a click on the
 * "Subscribe_Cancel" button raises CancelClick, and a left press on the "bg" border raises
 * SubscribeClick, and both events bubble to ancestors. Setting sAvatarUri starts an asynchronous
 * image fetch whose result, or a shared default picture, lands in AvatarIcon. The other dependency
 * properties only carry values for the template to bind.
 */
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace DaldeVio.Module.History.UI;

public class HistoryCtrl : Button
{
    /// <summary>
    /// Shared by all instances; it is loaded on the first fallback and reused afterwards.
    /// </summary>
    private static BitmapImage DefaultHeader { get; set; } = null!;

    /// <summary>
    /// Bubbles, so a container holding many of these controls can handle the event once for all of
    /// them.
    /// </summary>
    public static RoutedEvent CancelClickEvent = EventManager.RegisterRoutedEvent("CancelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
        typeof(HistoryCtrl));

    public event RoutedEventHandler CancelClick
    {
        add => this.AddHandler(CancelClickEvent, value);
        remove => this.RemoveHandler(CancelClickEvent, value);
    }

    public static RoutedEvent SubscribeClickEvent = EventManager.RegisterRoutedEvent("SubscribeClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
        typeof(HistoryCtrl));

    public event RoutedEventHandler SubscribeClick
    {
        add => this.AddHandler(SubscribeClickEvent, value);
        remove => this.RemoveHandler(SubscribeClickEvent, value);
    }

    /// <summary>
    /// Changes run OnAvatarUriPropertyChanged, which is the only code in this class that fills
    /// AvatarIcon.
    /// </summary>
    public static readonly DependencyProperty sAvatarUriProperty = DependencyProperty.Register(
        "sAvatarUri",
        typeof(string),
        typeof(HistoryCtrl),
        new PropertyMetadata(OnAvatarUriPropertyChanged));

    public static readonly DependencyProperty AvatarIconProperty = DependencyProperty.Register(
        "AvatarIcon",
        typeof(ImageSource),
        typeof(HistoryCtrl));

    public static readonly DependencyProperty sNickProperty = DependencyProperty.Register(
        "sNick",
        typeof(string),
        typeof(HistoryCtrl));

    public static readonly DependencyProperty sGameProperty = DependencyProperty.Register(
        "sGame",
        typeof(string),
        typeof(HistoryCtrl));

    public static readonly DependencyProperty bIsLiveProperty = DependencyProperty.Register(
        "bIsLive",
        typeof(bool),
        typeof(HistoryCtrl));

    public static readonly DependencyProperty NickForegroundProperty = DependencyProperty.Register(
        "NickForeground",
        typeof(SolidColorBrush),
        typeof(HistoryCtrl));

    public static readonly DependencyProperty GameClassForegroundProperty = DependencyProperty.Register(
        "GameClassForeground",
        typeof(SolidColorBrush),
        typeof(HistoryCtrl));

    public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(
        "HoverBackground",
        typeof(SolidColorBrush),
        typeof(HistoryCtrl));

    /// <summary>
    /// Defaults to false explicitly; the properties registered without metadata start at their
    /// type's default, which is null for the strings and brushes.
    /// </summary>
    public static readonly DependencyProperty IsPersonalSubsSelectedProperty = DependencyProperty.Register(
        "IsPersonalSubsSelected",
        typeof(bool),
        typeof(HistoryCtrl),
        new PropertyMetadata(false));


    static HistoryCtrl()
    {
        // Without this the control would take the plain Button style, and the named template parts
        // looked up below would not be found.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(HistoryCtrl),
            new FrameworkPropertyMetadata(typeof(HistoryCtrl)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        try
        {
            // FindName returns null when the template lacks a part, so that hookup is skipped
            // instead of failing; handlers are attached each time a template is applied.
            Button? btnSubCancel = Template.FindName("Subscribe_Cancel", this) as Button;
            if (btnSubCancel != null)
            {
                btnSubCancel.Click += Button_Click;
            }

            Border? bg = Template.FindName("bg", this) as Border;
            if (bg != null)
            {
                bg.MouseLeftButtonDown += BgGrid_MouseLeftButtonDown;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // The control itself becomes the source, not the inner button, so listeners can tell which
        // history entry was acted on.
        RoutedEventArgs newEventArgs = new(HistoryCtrl.CancelClickEvent, this);

        RaiseEvent(newEventArgs);
    }

    private void BgGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        RoutedEventArgs newEventArgs = new(HistoryCtrl.SubscribeClickEvent, this);

        RaiseEvent(newEventArgs);
    }

    public string sAvatarUri
    {
        get => (string)GetValue(sAvatarUriProperty);
        set => SetValue(sAvatarUriProperty, value);
    }

    /// <summary>
    /// Runs on each value change. Because it is async void, every exception has to be caught here,
    /// or it would escape to the dispatcher.
    /// </summary>
    private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // A null new value leaves AvatarIcon as it was, while an empty or whitespace string
            // goes straight to the default picture.
            if (e.NewValue != null)
            {
                HistoryCtrl? ctrl = sender as HistoryCtrl;
                if (ctrl != null)
                {
                    string sAvatarUri = e.NewValue.ToString()!;
                    if (!string.IsNullOrWhiteSpace(sAvatarUri))
                    {
                        ImageFunc.DownLoadImageInfo downLoadImageInfo = new()
                        {
                            Url = sAvatarUri,
                            BusinessName = "person",
                            SaveFile = true,
                            ImageWidth = 40
                        };
                        // If the URL changes while this await is pending, a download that finishes
                        // late is dropped once the URL has moved on.
                        BitmapImage? iconImage = await ImageFunc.GetIconImageAsync(downLoadImageInfo);
                        // Example: the URI is set to "a" and then to "b" before the fetch for "a"
                        // completes; the "a" call sees "b" here and returns, so only the "b" call
                        // sets the icon.
                        if (ctrl.sAvatarUri != sAvatarUri)
                            return;
                        // A null result for a URI that is still current means the fetch failed, so
                        // control falls through to the default picture.
                        if (iconImage != null)
                        {
                            ctrl.AvatarIcon = iconImage;
                            return;
                        }
                    }
                    // The pack URI points into this assembly's resources; ??= loads the picture
                    // once and shares it with every control.
                    DefaultHeader ??= ImageFunc.GetImageCacheFromApplication(@"pack://application:,,,/DaldeVio;Component/Resources/default_photo.png");
                    ctrl.AvatarIcon = DefaultHeader;
                }
            }
        }
        catch (Exception ex)
        {
            // Only the message is logged, and AvatarIcon keeps whatever value it had before the
            // failure.
            LogHelper.LogError(ex.Message);
        }
    }

    public ImageSource AvatarIcon
    {
        get => (ImageSource)GetValue(AvatarIconProperty);
        set => SetValue(AvatarIconProperty, value);
    }

    public string sNick
    {
        get => (string)GetValue(sNickProperty);
        set => SetValue(sNickProperty, value);
    }

    public string sGame
    {
        get => (string)GetValue(sGameProperty);
        set => SetValue(sGameProperty, value);
    }

    public bool bIsLive
    {
        get => (bool)GetValue(bIsLiveProperty);
        set => SetValue(bIsLiveProperty, value);
    }

    public SolidColorBrush NickForeground
    {
        get => (SolidColorBrush)GetValue(NickForegroundProperty);
        set => SetValue(NickForegroundProperty, value);
    }

    public SolidColorBrush GameClassForeground
    {
        get => (SolidColorBrush)GetValue(GameClassForegroundProperty);
        set => SetValue(GameClassForegroundProperty, value);
    }

    public SolidColorBrush HoverBackground
    {
        get => (SolidColorBrush)GetValue(HoverBackgroundProperty);
        set => SetValue(HoverBackgroundProperty, value);
    }

    public bool IsPersonalSubsSelected
    {
        get => (bool)GetValue(IsPersonalSubsSelectedProperty);
        set => SetValue(IsPersonalSubsSelectedProperty, value);
    }
}
