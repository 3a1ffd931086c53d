/*
 * Shows a WeChat scan-to-claim reward window whose background image and caption are picked once,
 * at construction, from the two flags. On the first load a fade animation runs on gdAm, and the
 * button tells the helper, if one is set, that the WeChat login succeeded.
 */
using Zenterix.Advertise.WeChatGame.Model;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace Zenterix.Advertise.WeChatGame.View;

/// <summary>
/// WXScanRewardWnd.xaml 的交互逻辑
/// </summary>
public partial class WXScanRewardWnd : Window
{
    bool bFlag = false;

    public WXScanRewardHelper helper = null;

    public IntPtr hwndParent = IntPtr.Zero;

    private Storyboard storyboard = new System.Windows.Media.Animation.Storyboard();

    public WXScanRewardWnd(bool bAwardHYC, bool bIsMiniGame)
    {
        InitializeComponent();
        Loaded += WXScanRewardWnd_Loaded;

        // Any failure while loading images or setting text is swallowed, and the window keeps
        // whatever the XAML set.
        try
        {
            if (bAwardHYC)
            {
                imgBg.Source = ImageFunc.GetImageCacheFromApplication(@"pack://application:,,,/Zenterix.Advertise;Component/WeChatGame/Resource/WXScan/bg_HYB.png");
            }
            else
            {
                imgBg.Source = ImageFunc.GetImageCacheFromApplication(@"pack://application:,,,/Zenterix.Advertise;Component/WeChatGame/Resource/WXScan/bg.png");
            }

            if (bIsMiniGame)
            {
                gdTb.Text = "微信扫码，打开小游戏领取";
            }
            else
            {
                gdTb.Text = "微信扫码，打开领取";
            }
        }
        catch
        {
        }
    }

    private void WXScanRewardWnd_Loaded(object sender, RoutedEventArgs e)
    {
        // The flag stops a second Loaded event from adding another animation to the shared
        // storyboard.
        if (bFlag)
        {
            return;
        }

        bFlag = true;
        StartAnimation();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        helper?.OnWXLoginSuccess();
    }

    private void StartAnimation()
    {
        try
        {
            // Opacity falls from 1 to 0 over 1.5 seconds, starting at once, and under the default
            // fill behaviour it then stays at 0.
            DoubleAnimation animation1 = new()
            {
                From = 1,
                To = 0,
                Duration = new(TimeSpan.FromSeconds(1.5)),
                BeginTime = TimeSpan.FromSeconds(0),
            };
            Storyboard.SetTarget(animation1, gdAm);
            Storyboard.SetTargetProperty(animation1, new PropertyPath("Opacity"));
            storyboard.Children.Add(animation1);

            storyboard.Begin();
        }
        catch
        {
        }
    }
}
