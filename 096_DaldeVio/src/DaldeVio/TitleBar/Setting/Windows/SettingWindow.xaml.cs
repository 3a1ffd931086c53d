/*
 * Code-behind for a settings dialog that uses the shared SettingViewModel singleton as its data
 * source. The constructor binds to that singleton, registers this window on it and asks
 * GameManager to fill VTSettingsGrid with game setting items. On Loaded, radio buttons and check
 * boxes are set from the stored SettingItems values. Navigation check boxes write one flag, chosen
 * by their Tag, and save the config immediately. Two buttons swap between Page0 and Page1, and the
 * ad privacy actions are forwarded to the view model; most handlers catch exceptions and only log
 * the message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using DaldeVio.Helpers;
using DaldeVio.TitleBar.Setting.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.UI.Controls.Buttons;

using BelvaTra.UI;

namespace DaldeVio.TitleBar.Setting.Windows;

///<summary>
///Top设置弹窗
///</summary>
public partial class SettingWindow
{
    public SettingWindow()
    {
        InitializeComponent();

        // XAML bindings resolve against the shared singleton, so this dialog shows the same
        // settings state the rest of the view model code works with.
        DataContext = SettingViewModel.Instance;
        UseLayoutRounding = true;

        var vc = SettingViewModel.Instance ;
        // Stores this window on the view model so view model code can reach the open dialog.
        vc.settingWindow = this;

        // 初始化游戏设置项
        this.InitGameSettingItem();
    }

    /// <summary>
    /// 初始化游戏设置项
    /// </summary>
    private void InitGameSettingItem()
    {
        try
        {
            // The argument map carries a single "SettingItem" key whose value is null.
            Dictionary<string, object> arg = new Dictionary<string, object>(){{ "SettingItem", null }};
            // Game setting controls are created inside VTSettingsGrid, and a failure here is only
            // logged so the window still opens.
            GameManager.Instance.CreateGameCenterElement(VTSettingsGrid, arg);
        }
        catch(Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // If SettingItems is null, every control keeps its XAML default state.
            if( SettingViewModel.Instance.SettingItems != null)
            {
                var app = SettingViewModel.Instance.SettingItems;
                // Each mode maps to a radio pair: MinShowMode 0 checks MinTaskBarRadio and 1
                // checks MinTrayRadio, and any other value leaves both unchecked.
                MinTaskBarRadio.IsChecked = (app.MinShowMode == 0);
                MinTrayRadio.IsChecked = (app.MinShowMode == 1);
                CloseExitRadio.IsChecked = (app.NewCloseShowMode == 0);
                CloseTrayRadio.IsChecked = (app.NewCloseShowMode == 1);
                //小窗播放视频
                AutoPlayVideoCheck.IsChecked = app.HomePagePlayVideoOnStartUp;
                //伴播订单窗口隐藏
                AccompanyOrderWindow.IsChecked = app.AcceptAccOrderWindow;
                //小视窗滤镜
AppletEffectRadio1.IsChecked = app.AppletVideoFilterMode == 0;
// AppletVideoFilterMode values 0, 1 and 2 select the first, second and third filter radio.
AppletEffectRadio2.IsChecked = app.AppletVideoFilterMode == 1;
AppletEffectRadio3.IsChecked = app.AppletVideoFilterMode == 2;
// SplitterMode 0 checks Splitter1 and 2 checks Splitter3, and any other value leaves both
// unchecked.
Splitter1.IsChecked = app.SplitterMode == 0;
Splitter3.IsChecked = app.SplitterMode == 2;
            }

        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        try
        {
            // The base handler runs first. DragMove is called only while the left button is still
            // pressed, because WPF throws if it is called without the button down.
            base.OnMouseLeftButtonDown(e);
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    //关闭SettingWindow 
    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            this.Close();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }




    /// <summary>
    /// 拥有子页导航，底部联动
    /// </summary>
    private void moreSetting1_Click(object sender, RoutedEventArgs e)
    {

        // Ad privacy state is requested from the view model each time the second page is opened.
        SettingViewModel.Instance.GetUserAdPrivacy();
        // The buttons and pages swap together, so one page is visible along with only the button
        // that leads to the other page.
        moreSetting0.Visibility = Visibility.Visible;
        moreSetting1.Visibility = Visibility.Collapsed;
        Page1.Visibility = Visibility.Visible;
        Page0.Visibility = Visibility.Collapsed;

    }

    private void moreSetting0_Click(object sender, RoutedEventArgs e)
    {
        moreSetting1.Visibility = Visibility.Visible;
        moreSetting0.Visibility = Visibility.Collapsed;
        Page0.Visibility = Visibility.Visible;
        Page1.Visibility = Visibility.Collapsed;

    }

    private void OnClickNavSettingItem(object sender, RoutedEventArgs e)
    {
        try
        {
            var btn = sender as FXCheckBox;
            if (btn != null)
            {
                // The Tag names which visibility flag this check box controls.
                var strTag = btn.Tag.ToString();
                bool bChoice = btn.IsChecked.GetValueOrDefault();
                // An empty tag returns before anything is saved.
                if (String.IsNullOrEmpty(strTag))
                {
                    return;
                }

                var setting = SettingViewModel.Instance.SettingItems;
                // A tag that matches no case sets nothing, but the code still reaches
                // SaveAppConfig and saves the unchanged settings.
                switch (strTag)
                {
                    case "lives":
                        {
                            setting.bLivesShow = bChoice;
                            break;
                        }
                    case "classes":
                        {
                            setting.bClassesShow = bChoice;
                            break;
                        }
                    case "matches":
                        {
                            setting.bMatchesShow = bChoice;
                            break;
                        }
                    case "videoes":
                        {
                            setting.bVideoesShow = bChoice;
                            break;
                        }
                    case "webgame":
                        {
                            setting.bWebGameShow = bChoice;
                            break;

                        }
                    case "yowa":
                        {
                            setting.bYowaShow = bChoice;
                            break;

                        }
                }                
                // Each toggle is saved at once, with no separate apply step.
                SettingViewModel.Instance.SaveAppConfig();
            }




        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void AdvMore_Clicked(object sender, RoutedEventArgs e)
    {
        try
        {
            var privacyUrl = "https://app-agreements.example/2c91080a/pc/index.html";
            // UseShellExecute = true lets the shell open the address with its default handler.
            // Failures are logged under the "Advertise" category.
            Process.Start(new ProcessStartInfo
            {
                FileName = privacyUrl,
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            LogUtils.Error("Advertise", "[advSetting] Exception:" + ex.Message);
        }
    }

    /// <summary>
    /// 广告全选、全部取消
    /// </summary>
    private void Adv_Clicked(object sender, RoutedEventArgs e)
    {
        // The null-conditional operator skips the call when Instance is null.
        SettingViewModel.Instance?.AdPrivacyClicked();
    }
}
