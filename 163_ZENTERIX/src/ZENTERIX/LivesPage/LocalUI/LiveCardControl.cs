/*
 * Defines a clickable card, built on Button, whose content and look come from dependency
 * properties: images, nickname, description and popularity text, brushes, a corner radius and
 * several corner badges. Each badge pairs a text or icon property with a Visibility property.
 * Change callbacks on the text property set the matching Visibility, so callers only assign the
 * text and the badge's visibility follows. Shared images and a round geometry are created once in
 * the static constructor and kept in static properties, so every card can use the same instances.
 */
using BelvaTra.UI.Controls.Pages;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.LivesPage.LocalUI
{
  /// <summary>
  /// Inherits Button, so clicks and commands come from the base class; this class only adds state
  /// properties for the card's template.
  /// </summary>
  public class LiveCardControl : System.Windows.Controls.Button
  {
    /// <summary>
    /// Per-card images registered without metadata, so they default to null until a caller or
    /// binding sets them.
    /// </summary>
    public static readonly DependencyProperty BackIconProperty = DependencyProperty.Register("BackIcon", typeof(BitmapImage), typeof(LiveCardControl));
    public static readonly DependencyProperty VideoIconProperty = DependencyProperty.Register("VideoIcon", typeof(BitmapImage), typeof(LiveCardControl));

    /// <summary>
    /// Card texts with no change callback; unlike the badge texts below, setting them never changes
    /// any visibility property.
    /// </summary>
    public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(LiveCardControl));
    public static readonly DependencyProperty sLiveDescProperty = DependencyProperty.Register("sLiveDesc", typeof(string), typeof(LiveCardControl));
    public static readonly DependencyProperty sPopularityProperty = DependencyProperty.Register("sPopularity", typeof(string), typeof(LiveCardControl));
    /// <summary>
    /// Brushes for the normal and hover background, the shadow and the description text; none has a
    /// default, so each starts as null.
    /// </summary>
    public static readonly DependencyProperty CardBackgroundProperty = DependencyProperty.Register("CardBackground", typeof(SolidColorBrush), typeof(LiveCardControl));
    public static readonly DependencyProperty CardHoverBackgroundProperty = DependencyProperty.Register("CardHoverBackground", typeof(SolidColorBrush), typeof(LiveCardControl));
    public static readonly DependencyProperty CardShadowProperty = DependencyProperty.Register("CardShadow", typeof(SolidColorBrush), typeof(LiveCardControl));
    public static readonly DependencyProperty DescriptionForegroundProperty = DependencyProperty.Register("DescriptionForeground", typeof(SolidColorBrush), typeof(LiveCardControl));
    /// <summary>
    /// CornerRadius is a struct registered without metadata, so its default is a zero radius on all
    /// four corners.
    /// </summary>
    public static readonly DependencyProperty TextCornorRadiusProperty = DependencyProperty.Register("TextCornorRadius", typeof(CornerRadius), typeof(LiveCardControl));

    //右上角蓝光
    public static readonly DependencyProperty sBlueLightProperty = DependencyProperty.Register("sBlueLight", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(BlueLightCallBack)));
    //右上角蓝光
    public static readonly DependencyProperty BlueLightVisibleProperty = DependencyProperty.Register("BlueLightVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl), new PropertyMetadata(System.Windows.Visibility.Collapsed));

    //左上角文本
    public static readonly DependencyProperty LeftTopNormalTextProperty = DependencyProperty.Register("LeftTopNormalText", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(LeftTopNormalTextCallBack)));
    //左上角文本
    public static readonly DependencyProperty LeftTopVisibleProperty = DependencyProperty.Register("LeftTopVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    //右上角角标文字
    public static readonly DependencyProperty RightTopNormalCornerTextVisibleProperty = DependencyProperty.Register("RightTopNormalCornerTextVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    //右上角角标图标
    public static readonly DependencyProperty RightTopNormalCornerIconVisibleProperty = DependencyProperty.Register("RightTopNormalCornerIconVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    /// <summary>
    /// Shared flag for the whole top-right badge; both the text and the icon callbacks set it
    /// Visible and neither sets it back. Registered without metadata, it starts as
    /// Visibility.Visible, the enum's zero value.
    /// </summary>
    public static readonly DependencyProperty RightTopNormalCornerVisibleProperty = DependencyProperty.Register("RightTopNormalCornerVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    /// <summary>
    /// Icon and text for the top-right badge; each callback marks its own part Visible and also the
    /// shared corner flag.
    /// </summary>
    public static readonly DependencyProperty RightTopNormalCornerIconProperty = DependencyProperty.Register("RightTopNormalCornerIcon", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(RightTopNormalCornerIconCallBack)));
    public static readonly DependencyProperty RightTopNormalCornerTextProperty = DependencyProperty.Register("RightTopNormalCornerText", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(RightTopNormalCornerTextCallBack)));

    //左上角竖长形文案
    public static readonly DependencyProperty LeftTopTextIconVisibleProperty = DependencyProperty.Register("LeftTopTextIconVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    /// <summary>
    /// Only this text property has a callback; the background URL, icon URL and text colour below
    /// are stored as given and do not affect LeftTopTextIconVisible.
    /// </summary>
    public static readonly DependencyProperty LeftTopTextIconTextProperty = DependencyProperty.Register("LeftTopTextIconText", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(LeftTopTextIconrTextCallBack)));
    public static readonly DependencyProperty LeftTopTextIconBgUrlProperty = DependencyProperty.Register("LeftTopTextIconBgUrl", typeof(string), typeof(LiveCardControl));
    public static readonly DependencyProperty LeftTopTextIconUrlProperty = DependencyProperty.Register("LeftTopTextIconUrl", typeof(string), typeof(LiveCardControl));
    public static readonly DependencyProperty LeftTopTextIconTextColorProperty = DependencyProperty.Register("LeftTopTextIconTextColor", typeof(SolidColorBrush), typeof(LiveCardControl));

    //右上角竖长形文案
    public static readonly DependencyProperty RightTopTextIconVisibleProperty = DependencyProperty.Register("RightTopTextIconVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    /// <summary>
    /// Same scheme as the left-top tall badge: only the text toggles RightTopTextIconVisible, and
    /// the URLs and colour are plain values.
    /// </summary>
    public static readonly DependencyProperty RightTopTextIconTextProperty = DependencyProperty.Register("RightTopTextIconText", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(RightTopTextIconrTextCallBack)));
    public static readonly DependencyProperty RightTopTextIconBgUrlProperty = DependencyProperty.Register("RightTopTextIconBgUrl", typeof(string), typeof(LiveCardControl));
    public static readonly DependencyProperty RightTopTextIconUrlProperty = DependencyProperty.Register("RightTopTextIconUrl", typeof(string), typeof(LiveCardControl));
    public static readonly DependencyProperty RightTopTextIconTextColorProperty = DependencyProperty.Register("RightTopTextIconTextColor", typeof(SolidColorBrush), typeof(LiveCardControl));

    //左下角偏上文本
    public static readonly DependencyProperty LeftBottomUpperTextIconVisibleProperty = DependencyProperty.Register("LeftBottomUpperTextIconVisible", typeof(System.Windows.Visibility), typeof(LiveCardControl));
    /// <summary>
    /// Text for the lower-left badge; its callback shows LeftBottomUpperTextIconVisible for
    /// non-empty text and collapses it otherwise.
    /// </summary>
    public static readonly DependencyProperty LeftBottomUpperTextIconTextProperty = DependencyProperty.Register("LeftBottomUpperTextIconText", typeof(string), typeof(LiveCardControl), new PropertyMetadata(new PropertyChangedCallback(LeftBottomUpperTextIconrTextCallBack)));
    public static readonly DependencyProperty LeftBottomUpperTextIconTextColorProperty = DependencyProperty.Register("LeftBottomUpperTextIconTextColor", typeof(SolidColorBrush), typeof(LiveCardControl));

    /// <summary>
    /// Static, so all cards share one instance of each. The static constructor fills three of the
    /// images and the geometry; any that failed to load stay null.
    /// </summary>
    public static BitmapImage g_VideoImage { get; set; }
    public static BitmapImage g_controlBk0 { get; set; }
    public static BitmapImage g_controlBk { get; set; }
    public static BitmapImage g_popularityicon { get; set; }
    public static BitmapImage g_playaminicon { get; set; }
    public static EllipseGeometry g_headerGrometry { get; set; }
    /// <summary>
    /// Runs once, before the type is first used.
    /// </summary>
    static LiveCardControl()
    {
      // Without this override the card would inherit Button's default style key and render as a
      // plain button. With it, WPF looks up a style keyed by LiveCardControl.
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LiveCardControl),
          new FrameworkPropertyMetadata(typeof(LiveCardControl)));
      // Load errors are swallowed so a missing resource cannot make the type initializer throw,
      // which would break every later use of the class. Once one statement throws, the assignments
      // after it are skipped and those properties stay null.
      try
      {
        // Pack URIs resolve to resources compiled into the Zenterix.LivesPage assembly.
        g_popularityicon = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.LivesPage;Component/Resources/Lives/popularityicon.png", UriKind.Absolute));
        g_playaminicon = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.LivesPage;Component/Resources/Lives/playamin.png", UriKind.Absolute));
        g_VideoImage = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.LivesPage;Component/Resources/Lives/default_video_icon_dark.png", UriKind.Absolute));
        // A circle centred at (11,11) with radius 11, so it is the circle inscribed in the 22×22
        // square from (0,0) to (22,22).
        g_headerGrometry = new EllipseGeometry(new System.Windows.Point(11, 11), 11, 11);
      }
      catch
      {
      }
    }

    /// <summary>
    /// All state lives in dependency properties, so the instance constructor needs no setup.
    /// </summary>
    public LiveCardControl()
    {
      
    }
    
    /// <summary>
    /// These CLR wrappers only call GetValue and SetValue. XAML and bindings set the dependency
    /// property directly, so logic added to a setter would be bypassed; put such logic in a
    /// property-changed callback instead.
    /// </summary>
    public System.Windows.Media.Imaging.BitmapImage BackIcon
    {
      get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(BackIconProperty); }
      set { SetValue(BackIconProperty, value); }
    }
    public System.Windows.Media.Imaging.BitmapImage VideoIcon
    {
      get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(VideoIconProperty); }
      set { SetValue(VideoIconProperty, value); }
    }

    /// <summary>
    /// Stored exactly as given; no trimming or formatting happens here.
    /// </summary>
    public string sNick
    {
      get { return ((string)GetValue(sNickProperty)); }
      set { SetValue(sNickProperty, value); }
    }
    public string sLiveDesc
    {
      get { return ((string)GetValue(sLiveDescProperty)); }
      set { SetValue(sLiveDescProperty, value); }
    }
    /// <summary>
    /// A string rather than a number, so any count formatting is up to the caller.
    /// </summary>
    public string sPopularity
    {
      get { return ((string)GetValue(sPopularityProperty)); }
      set { SetValue(sPopularityProperty, value); }
    }
    /// <summary>
    /// The getter casts the stored value, so it returns null when no brush has been set.
    /// </summary>
    public System.Windows.Media.SolidColorBrush CardBackground
    {
      get
      {
        return (System.Windows.Media.SolidColorBrush)(GetValue(CardBackgroundProperty));
      }
      set { SetValue(CardBackgroundProperty, value); }
    }

    public System.Windows.Media.SolidColorBrush CardHoverBackground
    {
      get { return (System.Windows.Media.SolidColorBrush)(GetValue(CardHoverBackgroundProperty)); }
      set { SetValue(CardHoverBackgroundProperty, value); }
    }
    public System.Windows.Media.SolidColorBrush CardShadow
    {
      get { return (System.Windows.Media.SolidColorBrush)(GetValue(CardShadowProperty)); }
      set { SetValue(CardShadowProperty, value); }
    }
    public System.Windows.Media.SolidColorBrush DescriptionForeground
    {
      get { return (System.Windows.Media.SolidColorBrush)(GetValue(DescriptionForegroundProperty)); }
      set { SetValue(DescriptionForegroundProperty, value); }
    }
    public CornerRadius TextCornorRadius
    {
      get { return (CornerRadius)(GetValue(TextCornorRadiusProperty)); }
      set { SetValue(TextCornorRadiusProperty, value); }
    }

    #region 右上角蓝光图标
    /// <summary>
    /// Non-empty text shows the blue-light badge and clearing it collapses the badge again. Its
    /// metadata default keeps the badge Collapsed until text arrives.
    /// </summary>
    public string sBlueLight
    {
      get { return ((string)GetValue(sBlueLightProperty)); }
      set { SetValue(sBlueLightProperty, value); }
    }
    /// <summary>
    /// Normally driven by the sBlueLight callback. A value set directly here is overwritten the
    /// next time sBlueLight changes.
    /// </summary>
    public System.Windows.Visibility BlueLightVisible
    {
      get { return ((System.Windows.Visibility)GetValue(BlueLightVisibleProperty)); }
      set { SetValue(BlueLightVisibleProperty, value); }
    }
    
    /// <summary>
    /// WPF invokes the callback only when the value really changes. Assigning the same text twice
    /// runs it once, and the unset null default never triggers it.
    /// </summary>
    private static void BlueLightCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        // Null, an empty string and anything whose ToString() is empty all count as "no text",
        // which collapses the badge. The type check guards against the callback firing on another
        // DependencyObject.
        if (e.NewValue != null && e.NewValue.ToString().Length > 0 && d is LiveCardControl)
        {
          ((LiveCardControl)d).BlueLightVisible = System.Windows.Visibility.Visible;
        }
        else if (d is LiveCardControl)
        {
          ((LiveCardControl)d).BlueLightVisible = System.Windows.Visibility.Collapsed;
        }
      }
      catch (System.Exception ex) { }
    }
    #endregion

    #region 左上角小角标
    /// <summary>
    /// Only a non-empty value has an effect: the callback sets LeftTopVisible to Visible and never
    /// sets it back, so clearing the text leaves the visibility as it was.
    /// </summary>
    public string LeftTopNormalText
    {
      get { return ((string)GetValue(LeftTopNormalTextProperty)); }
      set { SetValue(LeftTopNormalTextProperty, value); }
    }
    /// <summary>
    /// Registered without metadata, so it reads as Visibility.Visible, the enum's zero value,
    /// before any text is set.
    /// </summary>
    public System.Windows.Visibility LeftTopVisible
    {
      get { return ((System.Windows.Visibility)GetValue(LeftTopVisibleProperty)); }
      set { SetValue(LeftTopVisibleProperty, value); }
    }

    /// <summary>
    /// The callback runs inside SetValue. Catching here means an exception from ToString leaves the
    /// visibility unchanged instead of propagating to whoever set the text.
    /// </summary>
    private static void LeftTopNormalTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        if (e.NewValue != null && e.NewValue.ToString().Length > 0 && d is LiveCardControl)
        {
          ((LiveCardControl)d).LeftTopVisible = System.Windows.Visibility.Visible;
        }
      }
      catch (System.Exception ex) { }
    }

    #endregion 左上角小角标

    #region 右上角角标
    /// <summary>
    /// Separate flags for the text part, the icon part and the whole corner; each callback below
    /// sets its own part's flag together with the corner flag.
    /// </summary>
    public System.Windows.Visibility RightTopNormalCornerTextVisible
    {
      get { return ((System.Windows.Visibility)GetValue(RightTopNormalCornerTextVisibleProperty)); }
      set { SetValue(RightTopNormalCornerTextVisibleProperty, value); }
    }
    public System.Windows.Visibility RightTopNormalCornerIconVisible
    {
      get { return ((System.Windows.Visibility)GetValue(RightTopNormalCornerIconVisibleProperty)); }
      set { SetValue(RightTopNormalCornerIconVisibleProperty, value); }
    }
    public System.Windows.Visibility RightTopNormalCornerVisible
    {
      get { return ((System.Windows.Visibility)GetValue(RightTopNormalCornerVisibleProperty)); }
      set { SetValue(RightTopNormalCornerVisibleProperty, value); }
    }
    public string RightTopNormalCornerIcon
    {
      get { return ((string)GetValue(RightTopNormalCornerIconProperty)); }
      set { SetValue(RightTopNormalCornerIconProperty, value); }
    }
    public string RightTopNormalCornerText
    {
      get { return ((string)GetValue(RightTopNormalCornerTextProperty)); }
      set { SetValue(RightTopNormalCornerTextProperty, value); }
    }

    /// <summary>
    /// A non-empty value sets both the text flag and the shared corner flag. A null or empty value
    /// does nothing, so earlier flags stay in place.
    /// </summary>
    private static void RightTopNormalCornerTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        if (e.NewValue != null && e.NewValue.ToString().Length > 0 && d is LiveCardControl)
        {
          ((LiveCardControl)d).RightTopNormalCornerTextVisible = System.Windows.Visibility.Visible;
          ((LiveCardControl)d).RightTopNormalCornerVisible = System.Windows.Visibility.Visible;
        }
      }
      catch (System.Exception ex) { }
    }

    /// <summary>
    /// Icon counterpart of the text callback: a non-empty icon string sets the icon flag and the
    /// corner flag Visible; an empty one changes nothing.
    /// </summary>
    private static void RightTopNormalCornerIconCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        if (e.NewValue != null && e.NewValue.ToString().Length > 0 && d is LiveCardControl)
        {
          ((LiveCardControl)d).RightTopNormalCornerIconVisible = System.Windows.Visibility.Visible;
          ((LiveCardControl)d).RightTopNormalCornerVisible = System.Windows.Visibility.Visible;
        }
      }
      catch (System.Exception ex) { }
    }
    #endregion 右上角角标
    #region //左上角竖长形文案
    /// <summary>
    /// Shown or collapsed by LeftTopTextIconrTextCallBack as LeftTopTextIconText changes; before
    /// any change it reads as Visible.
    /// </summary>
    public System.Windows.Visibility LeftTopTextIconVisible
    {
      get { return ((System.Windows.Visibility)GetValue(LeftTopTextIconVisibleProperty)); }
      set { SetValue(LeftTopTextIconVisibleProperty, value); }
    }
    public string LeftTopTextIconText
    {
      get { return ((string)GetValue(LeftTopTextIconTextProperty)); }
      set { SetValue(LeftTopTextIconTextProperty, value); }
    }
    /// <summary>
    /// Kept as a string with no validation. An empty URL does not hide the badge; only the text
    /// controls visibility.
    /// </summary>
    public string LeftTopTextIconBgUrl
    {
      get { return ((string)GetValue(LeftTopTextIconBgUrlProperty)); }
      set { SetValue(LeftTopTextIconBgUrlProperty, value); }
    }
    public string LeftTopTextIconUrl
    {
      get { return ((string)GetValue(LeftTopTextIconUrlProperty)); }
      set { SetValue(LeftTopTextIconUrlProperty, value); }
    }
    public System.Windows.Media.SolidColorBrush LeftTopTextIconTextColor
    {
      get
      {
        return (System.Windows.Media.SolidColorBrush)(GetValue(LeftTopTextIconTextColorProperty));
      }
      set { SetValue(LeftTopTextIconTextColorProperty, value); }
    }


    //右上角竖长形文案
    public System.Windows.Visibility RightTopTextIconVisible
    {
      get { return ((System.Windows.Visibility)GetValue(RightTopTextIconVisibleProperty)); }
      set { SetValue(RightTopTextIconVisibleProperty, value); }
    }
    /// <summary>
    /// Changes to this text run RightTopTextIconrTextCallBack, which shows or collapses
    /// RightTopTextIconVisible.
    /// </summary>
    public string RightTopTextIconText
    {
      get { return ((string)GetValue(RightTopTextIconTextProperty)); }
      set { SetValue(RightTopTextIconTextProperty, value); }
    }
    public string RightTopTextIconBgUrl
    {
      get { return ((string)GetValue(RightTopTextIconBgUrlProperty)); }
      set { SetValue(RightTopTextIconBgUrlProperty, value); }
    }
    public string RightTopTextIconUrl
    {
      get { return ((string)GetValue(RightTopTextIconUrlProperty)); }
      set { SetValue(RightTopTextIconUrlProperty, value); }
    }
    public System.Windows.Media.SolidColorBrush RightTopTextIconTextColor
    {
      get
      {
        return (System.Windows.Media.SolidColorBrush)(GetValue(RightTopTextIconTextColorProperty));
      }
      set { SetValue(RightTopTextIconTextColorProperty, value); }
    }

    //左下角偏上文本
    public System.Windows.Visibility LeftBottomUpperTextIconVisible
    {
      get { return ((System.Windows.Visibility)GetValue(LeftBottomUpperTextIconVisibleProperty)); }
      set { SetValue(LeftBottomUpperTextIconVisibleProperty, value); }
    }
    /// <summary>
    /// Changes to this text run LeftBottomUpperTextIconrTextCallBack, which both shows and
    /// collapses LeftBottomUpperTextIconVisible.
    /// </summary>
    public string LeftBottomUpperTextIconText
    {
      get { return ((string)GetValue(LeftBottomUpperTextIconTextProperty)); }
      set { SetValue(LeftBottomUpperTextIconTextProperty, value); }
    }
    public System.Windows.Media.SolidColorBrush LeftBottomUpperTextIconTextColor
    {
      get
      {
        return (System.Windows.Media.SolidColorBrush)(GetValue(LeftBottomUpperTextIconTextColorProperty));
      }
      set { SetValue(LeftBottomUpperTextIconTextColorProperty, value); }
    }

    /// <summary>
    /// Two-way toggle. For example, setting the text to "Live" makes the badge Visible, and a later
    /// "" or null collapses it. Unlike the top-right and left-top corner callbacks, it also handles
    /// the clearing case.
    /// </summary>
    private static void RightTopTextIconrTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        if (e.NewValue != null && e.NewValue.ToString().Length > 0)
        {
          if (d is LiveCardControl)
          {
            ((LiveCardControl)d).RightTopTextIconVisible = System.Windows.Visibility.Visible;
          }
        }
        else
        {
          if (d is LiveCardControl)
          {
            ((LiveCardControl)d).RightTopTextIconVisible = System.Windows.Visibility.Collapsed;
          }
        }
      }
      catch (System.Exception ex) { }
    }
    /// <summary>
    /// Same two-way toggle for the left-top tall badge: non-empty text shows it, and null or empty
    /// text collapses it.
    /// </summary>
    private static void LeftTopTextIconrTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        if (e.NewValue != null && e.NewValue.ToString().Length > 0)
        {
          if (d is LiveCardControl)
          {
            ((LiveCardControl)d).LeftTopTextIconVisible = System.Windows.Visibility.Visible;
          }
        }
        else
        {
          if (d is LiveCardControl)
          {
            ((LiveCardControl)d).LeftTopTextIconVisible = System.Windows.Visibility.Collapsed;
          }
        }
      }
      catch (System.Exception ex) { }
    }
    /// <summary>
    /// Same two-way toggle for the lower-left text; this callback is the only code here that writes
    /// LeftBottomUpperTextIconVisible.
    /// </summary>
    private static void LeftBottomUpperTextIconrTextCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      try
      {
        if (e.NewValue != null && e.NewValue.ToString().Length > 0)
        {
          if (d is LiveCardControl)
          {
            ((LiveCardControl)d).LeftBottomUpperTextIconVisible = System.Windows.Visibility.Visible;
          }
        }
        else
        {
          if (d is LiveCardControl)
          {
            ((LiveCardControl)d).LeftBottomUpperTextIconVisible = System.Windows.Visibility.Collapsed;
          }
        }
      }
      catch (System.Exception ex) { }
    }
    #endregion 左上角竖长形文案
  }
}
