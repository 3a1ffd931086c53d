#nullable enable
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage;

/// <summary>
/// BarrageEffectHint.xaml 的交互逻辑
/// </summary>
public class BarrageEffectHint : UserControl, System.Windows.Markup.IComponentConnector
{
    private DoubleAnimationUsingKeyFrames cartoon = null!;
    private BarrageViewModel vm = null!;

    private int iThisWidth;
    private long lThisPid;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::System.Windows.Controls.StackPanel hint = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::System.Windows.Controls.StackPanel BarVisible = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::Zenterix.WatchPageEx.UI.TextPath BarMsg1 = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::System.Windows.Controls.StackPanel BarNotVisible = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::Zenterix.WatchPageEx.UI.TextPath BarNotMsg1 = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::Zenterix.WatchPageEx.UI.TextPath BarNotMsg2 = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::System.Windows.Controls.StackPanel BarEffNotVisible = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::Zenterix.WatchPageEx.UI.TextPath BarEffNotMsg1 = null!;

    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal global::Zenterix.WatchPageEx.UI.TextPath BarEffNotMsg2 = null!;

    private bool _contentLoaded;

    public BarrageEffectHint()
    {
        InitializeComponent();
        vm = BarrageViewModel.Instance;
        vm.barrageHint = this;
        DataContext = vm;
        this.Loaded += BarrageEffectHint_Loaded;
        vm.playHint += EnterAnimation;
        vm.changePidHint += ChangePid;
    }

    private void BarrageEffectHint_Loaded(object sender, RoutedEventArgs e)
    {
    }

    public void EnterAnimation()
    {
        cartoon = new DoubleAnimationUsingKeyFrames();
        if (vm.bBarVis)
        {
            Width = MeasureTextWidth(BarMsg1.Text, 24).WidthIncludingTrailingWhitespace + 24 + 30 + 30;
        }
        else if (vm.bBarNotVis)
        {
            Width = MeasureTextWidth(BarNotMsg1.Text, 24).WidthIncludingTrailingWhitespace + MeasureTextWidth(BarNotMsg2.Text, 24).WidthIncludingTrailingWhitespace + 24 + 30 + 30;
        }
        else if (vm.bBarEffNotVis)
        {
            Width = MeasureTextWidth(BarEffNotMsg1.Text, 24).WidthIncludingTrailingWhitespace + MeasureTextWidth(BarEffNotMsg2.Text, 24).WidthIncludingTrailingWhitespace + 24 + 30 + 30;
        }
        Visibility = Visibility.Visible;
        TranslateTransform translateTransform = new()
        {
            X = vm.PlayerWidth
        };
        this.hint.RenderTransform = translateTransform;
        iThisWidth = (int)vm.PlayerWidth;

        cartoon.KeyFrames = new DoubleKeyFrameCollection();
        cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(vm.PlayerWidth, TimeSpan.FromSeconds(0f)));
        cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(0f, TimeSpan.FromSeconds(1f)));
        cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(0f, TimeSpan.FromSeconds(6f)));
        cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(0 - vm.PlayerWidth, TimeSpan.FromSeconds(7f)));
        cartoon.Completed += Cartoon_Completed;

        TranslateTransform translateTransform2 = new();
        this.hint.RenderTransform = translateTransform2;
        translateTransform2.X = vm.PlayerWidth;
        translateTransform2.BeginAnimation(TranslateTransform.XProperty, cartoon);
    }

    public void ChangePid(long lPid)
    {
        if (lPid != lThisPid)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                Visibility = Visibility.Collapsed;
            });
        }
        lThisPid = lPid;
    }

    private void Cartoon_Completed(object? sender, EventArgs e)
    {
        if (iThisWidth == (int)-hint.RenderTransform.Value.OffsetX)
        {
            Visibility = Visibility.Collapsed;
            cartoon = null!;
        }
    }

    private void hint_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
    }

    private FormattedText MeasureTextWidth(string text, double fontSize)
    {
        var dpi = DPIHelper.GetDpiFromVisual(this);
        FormattedText formattedText = new(
                    text,
                    CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface(FontFamily, FontStyle, FontWeight, FontStretch),
                    fontSize,
                    Foreground,
                    dpi);
        return formattedText;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    public void InitializeComponent()
    {
        if (_contentLoaded)
        {
            return;
        }

        _contentLoaded = true;
        var resourceLocater = new Uri("/Zenterix.WatchPageEx;V7.5.0.0;component/toolwnd/module/barrage/ui/barrageeffecthint.xaml", UriKind.Relative);
        Application.LoadComponent(this, resourceLocater);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    internal Delegate _CreateDelegate(Type delegateType, string handler)
    {
        return Delegate.CreateDelegate(delegateType, this, handler);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
        switch (connectionId)
        {
            case 1:
                hint = (StackPanel)target;
                hint.MouseLeftButtonUp += hint_MouseLeftButtonUp;
                break;
            case 2:
                BarVisible = (StackPanel)target;
                break;
            case 3:
                BarMsg1 = (global::Zenterix.WatchPageEx.UI.TextPath)target;
                break;
            case 4:
                BarNotVisible = (StackPanel)target;
                break;
            case 5:
                BarNotMsg1 = (global::Zenterix.WatchPageEx.UI.TextPath)target;
                break;
            case 6:
                BarNotMsg2 = (global::Zenterix.WatchPageEx.UI.TextPath)target;
                break;
            case 7:
                BarEffNotVisible = (StackPanel)target;
                break;
            case 8:
                BarEffNotMsg1 = (global::Zenterix.WatchPageEx.UI.TextPath)target;
                break;
            case 9:
                BarEffNotMsg2 = (global::Zenterix.WatchPageEx.UI.TextPath)target;
                break;
            default:
                _contentLoaded = true;
                break;
        }
    }
}
