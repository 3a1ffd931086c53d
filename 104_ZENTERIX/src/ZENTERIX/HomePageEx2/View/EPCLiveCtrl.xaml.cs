/*
 * A WPF user control that draws one live-stream interaction card from a CardInfo DataContext. Each
 * DataContext change refreshes the card on the UI thread. The refresh starts background avatar and
 * icon downloads, applies the big-card or small-card layout, and picks a button style by
 * interaction type. For simulator, mini-game and handle-game cards it then asks the game-center
 * plugin to build or update a download button inside BtnGrid. The lazily created _downloadBtnView
 * is shared across refreshes: RefreshData hides it, and ShowDownloadBtn later shows or hides it.
 * Button and card clicks route by interaction type to following, entering the live room or ad
 * landing, and are reported through HomePageVM.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.ViewModel;
using GameRelease;
using BelvaTra;
using BelvaTra.Scheduler;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using BelvaTra.Login;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using ZENTERIX;
using Wup.Jce;
using System.Threading.Tasks;
using ShareGameCenterMsg;
using VelreNex.WelriVo;
using PriviZa;
using PriviZa.Report;
using BelvaTra.UI;

namespace Zenterix.HomePageEx2.View
{
  /// <summary>
  /// EPCLiveCtrl.xaml 的交互逻辑
  /// </summary>
  public partial class EPCLiveCtrl : UserControl
  {
    /// <summary>
    /// Game-center button made lazily by ShowDownloadBtn and reused on later refreshes through
    /// SetBusData. It stays null while the plugin returns no element, so a later refresh tries
    /// again.
    /// </summary>
    private FrameworkElement _downloadBtnView;


    LinearGradientBrush BigCardBorderColor;
    /// <summary>
    /// Horizontal gradients built once in the constructor and reused by every refresh of this
    /// control.
    /// </summary>
    LinearGradientBrush BigCardBackground;
    LinearGradientBrush LiveCardBackground;
    LinearGradientBrush AdvCardBackground;

    public EPCLiveCtrl()
    {
      this.InitializeComponent();

      // Every brush runs from the left edge (0, 0.5) to the right edge (1, 0.5), so the fade is
      // purely left to right.
      BigCardBorderColor = new LinearGradientBrush { StartPoint = new System.Windows.Point(0.0, 0.5), EndPoint = new System.Windows.Point(1.0, 0.5) };
      BigCardBackground = new LinearGradientBrush { StartPoint = new System.Windows.Point(0.0, 0.5), EndPoint = new System.Windows.Point(1.0, 0.5) };
      LiveCardBackground = new LinearGradientBrush { StartPoint = new System.Windows.Point(0.0, 0.5), EndPoint = new System.Windows.Point(1.0, 0.5) };
      AdvCardBackground = new LinearGradientBrush { StartPoint = new System.Windows.Point(0.0, 0.5), EndPoint = new System.Windows.Point(1.0, 0.5) };


      // The big card fades from black at alpha 192 (about 75% opaque) on the left to fully
      // transparent on the right.
      BigCardBackground.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(192, 000, 000, 000), 0.0));
      BigCardBackground.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(0, 000, 000, 000), 1.0));


      // FromRgb gives alpha 255, so the small live card goes from solid dark blue on the left to
      // transparent on the right.
      LiveCardBackground.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromRgb(15, 28, 124), 0.0));
      LiveCardBackground.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(0, 15, 28, 124), 1.0));

      // Stops are placed by offset, so the left edge gets alpha 76 (about 30%) and the right edge
      // alpha 0 despite the order they are added in.
      AdvCardBackground.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(0, 124, 100, 15), 1.0));
      AdvCardBackground.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(76, 124, 100, 15), 0.0));

      // Every reassignment of DataContext re-runs RefreshData, so the control can be rebound to a
      // different card.
      DataContextChanged += EPCLiveCtrl_DataContextChanged;
    }


    void EPCLiveCtrl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // RefreshData touches named elements, so it is marshalled to the UI thread; anything
      // escaping it is swallowed here.
      BelvaTra.UI.Helper.InvokeOnUI(() =>
      {
        try
        {
          RefreshData();
        }
        catch (Exception ex)
        {

        }
      }
      );


    }

    /// <summary>
    /// Fetches a webp image for url on a thread-pool task, making up to three attempts while the
    /// loader returns null. It does not wait for the result; exceptions are swallowed, and on three
    /// failures nothing is assigned.
    /// </summary>
    private void DownloadIcon(BaseInteractData info, string url)
    {
      if (null == info || string.IsNullOrEmpty(url))
      {
        return;
      }
      Task.Run(async () =>
      {
        try
        {
          int retryTime = 0;
          while (retryTime < 3)
          {
            var bi = await ImageFunc.GetWebpImageAsync("livePage", url, 90, false, true);
            if (null == bi)
            {
              retryTime++;
              continue;
            }
            else
            {
              // The url is matched against the current source fields, so if both fields changed
              // during the download the image is dropped. If sIcon and sAvatar hold the same url,
              // the Icon branch wins.
              if (info.sIcon == url)
              {
                info.Icon = bi;
              }
              else if (info.sAvatar == url)
              {
                info.Avatar = bi;
              }
              return;
            }
          }
        }
        catch { }

      });
    }

    /// <summary>
    /// Does nothing unless DataContext is a CardInfo. It hides the old download button, starts any
    /// missing image loads, applies layout and a style per type, then starts ShowDownloadBtn for
    /// game types. Finally it sets normalBtn and reports the show.
    /// </summary>
    public void RefreshData()
    {

      try
      {
        CardInfo data = this.DataContext as CardInfo;
        if (data != null)
        {
          Style btnStyle = null;

          // Clears a button left over from the previous card; ShowDownloadBtn makes it visible
          // again only when the new card needs one.
          if (_downloadBtnView != null)
          {
            _downloadBtnView.Visibility = Visibility.Hidden;
          }

          // Downloads only when no image is loaded yet and a url exists, so refreshing the same
          // data does not fetch it again.
          if (data.tBaseInteractData.Avatar == null && !string.IsNullOrEmpty(data.tBaseInteractData.sAvatar))
          {
            DownloadIcon(data.tBaseInteractData, data.tBaseInteractData.sAvatar);
          }
          if (data.tBaseInteractData.Icon == null && !string.IsNullOrEmpty(data.tBaseInteractData.sIcon))
          {
            DownloadIcon(data.tBaseInteractData, data.tBaseInteractData.sIcon);
          }

          // Big card: square corners, no left border, the dark fade and a width cap of 210 on the
          // details.
          if (data.tBaseInteractData.bBigCard) //大卡
          {

            DetailGrid.MaxWidth = 210;
            DescTextBlock.MaxWidth = 210;
            this.innerBorder.BorderThickness = new Thickness(0, 1, 1, 1);

            this.mainBorder.Background = BigCardBackground;
            this.innerBorder.CornerRadius = new CornerRadius(0.0);
            this.mainBorder.CornerRadius = new CornerRadius(0.0);
            this.MidleDetail.Margin = new Thickness(8, 0, 18, 0);




            // Only these three types get a big-card style; any other type leaves btnStyle null,
            // which hides normalBtn further down.
            if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY)
            {
              btnStyle = (Style)FindResource("BigCardAccompanyBtn");

            }
            else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW)
            {

              btnStyle = (Style)FindResource("BigCardFollowBtn");

            }
            else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_AD)
            {
              btnStyle = (Style)FindResource("BigCardAdvBtn");

            }
          }
          else //小卡
          {

            // Small card: full border, 20-unit rounded corners and the blue fade, which some types
            // below override.
            this.innerBorder.BorderThickness = new Thickness(1, 1, 1, 1);

            this.mainBorder.Background = LiveCardBackground;


            this.innerBorder.CornerRadius = new CornerRadius(20.0);
            this.mainBorder.CornerRadius = new CornerRadius(20.0);
            this.MidleDetail.Margin = new Thickness(0, 0, 18, 0);

            // A small follow card gets no style, so its normalBtn ends up hidden.
            if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY)
            {
              btnStyle = (Style)FindResource("LiveCardAccompanyBtn");
            }
            else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW)
            {
            }
            else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_AD)
            {
              // Small ad cards switch to the amber fade and use a corner radius of 10 instead of
              // 20.
              this.mainBorder.Background = AdvCardBackground;

              this.mainBorder.CornerRadius = new CornerRadius(10);
              this.innerBorder.CornerRadius = new CornerRadius(10);
              btnStyle = (Style)FindResource("LiveCardAdvBtn");
            }
            else if(data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME)
            {
                // Mini-game only changes the background; its button comes from ShowDownloadBtn.
                this.mainBorder.Background = AdvCardBackground;
            }
          }
          // These types never use normalBtn; it is hidden through the null style, and the plugin
          // button is prepared on a background task.
          if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME)
          {
            btnStyle = null;
            Task.Factory.StartNew(() =>
            {
              ShowDownloadBtn(data);
            });
          }

          // Handle-game cards keep normalBtn hidden (no style was chosen above). The callback runs
          // when no download button results, and it turns normalBtn into a download-styled button
          // instead.
          if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE)
          {
            Task.Factory.StartNew(() =>
            {
              //调起失败显示下载按钮
              ShowDownloadBtn(data, () =>
              {
                // The callback can be invoked off the UI thread, so it posts to it. The btnStyle
                // it writes is the captured local, which matters only inside this lambda.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                  if (_downloadBtnView != null)
                  {
                    _downloadBtnView.Visibility = Visibility.Hidden;
                  }

                  if (!data.tBaseInteractData.bBigCard)
                  {
                    btnStyle = (Style)FindResource("LiveCardDownloadBtn");
                  }
                  else
                  {
                    btnStyle = (Style)FindResource("BigCardDownloadBtn");
                  }
                  this.normalBtn.Visibility = Visibility.Visible;
                  this.normalBtn.Style = btnStyle;
                });
              });
            });

          }

          // && binds tighter than ||, so this reads: no style, OR (big card AND follow type AND
          // already followed). Example: a big follow card with iFollowType 1 is hidden even though
          // BigCardFollowBtn was chosen.
          if (btnStyle == null
            || data.tBaseInteractData.bBigCard //大卡
            && data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW //关注卡片
            && data.tFollowInteractData != null
            && data.tFollowInteractData.iFollowType == 1 //已经关注
            ) //大卡片没有样式
          {

            this.normalBtn.Visibility = Visibility.Hidden;
          }
          else
          {
            this.normalBtn.Visibility = Visibility.Visible;
          }

          // The style is set even when hidden, so a null style clears the one left by the previous
          // card.
          this.normalBtn.Style = btnStyle;

          // Runs before the background ShowDownloadBtn finishes, so the button passed is whatever
          // exists at this moment.
          HomePageVM.Instance.EPCReport("show/live_card_attachment", data, _downloadBtnView);
        }
      }
      catch (Exception ex)
      {

        LogHelper.LogError(ex.ToString());
      }
    }


    /// <summary>
    /// async void, so every failure must be caught inside. It loads the game-center module, fills a
    /// GameManageModel from the first non-null data block (simulator, handle game, then mini-game)
    /// and decides hasDownloadBtn. It then creates or updates the plugin button, or calls nullBtnCB
    /// when there is none.
    /// </summary>
    async void ShowDownloadBtn(CardInfo cardData, Action nullBtnCB = null)
    {

      try
      {



        // Waits for the module to load on the TaskService.OneTask scheduler before
        // gameCenterPlugin is used below.
        await Task.Factory.StartNew(() => HomePageVM.Instance.LoadGameCenterModule(), System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

        GameBusinessMsgInfo GameBtnInfo = new GameBusinessMsgInfo();
        GameManageModel gmData = new GameManageModel();

        bool hasDownloadBtn = false;


        var showOpenBtn = false;
        // Simulator data: any positive game type means a download button.
        if (cardData.tSimulatorInteractData != null)
        {
          gmData.GameType = (int)cardData.tSimulatorInteractData.iGameType;
          gmData.GameName = cardData.tSimulatorInteractData.sGameName;
          gmData.GameId = cardData.tSimulatorInteractData.lGameId.ToString();
          gmData.GameIcon = cardData.tSimulatorInteractData.sLogo;
          gmData.ApkInfo = cardData.tSimulatorInteractData.sApkInfo;
          gmData.PostStatus = cardData.tSimulatorInteractData.iPostStatus;
          gmData.IsReserved = cardData.tSimulatorInteractData.bIsReserve;
          gmData.PackageName = cardData.tSimulatorInteractData.sAdrPackageName;
          gmData.LandingUrl = cardData.tSimulatorInteractData.sJumpUrl;
          gmData.Channel = cardData.tSimulatorInteractData.sChannel;
          gmData.CurFromId = cardData.tSimulatorInteractData.sCurFromId;
          gmData.ExtFromId = cardData.tSimulatorInteractData.sExtFromId;

          if (gmData.GameType > 0)
          {
            hasDownloadBtn = true;
          }
        }
        else if (cardData.tHandleGameInteractData != null)
        {
          // Stays false when tHandleGameInfo is null, since it is only set inside that block.
          var isAppExit = false;
          if (cardData.tHandleGameInteractData.tHandleGameInfo != null)
          {
            gmData.GameType = cardData.tHandleGameInteractData.tHandleGameInfo.gameType;
            // showOpenBtn starts true only for game type 5; type 1 recomputes it below.
            showOpenBtn = gmData.GameType == 5;
            gmData.GameName = cardData.tHandleGameInteractData.tHandleGameInfo.gameName;
            gmData.GameId = cardData.tHandleGameInteractData.tHandleGameInfo.gameId.ToString();
            gmData.GameIcon = cardData.tHandleGameInteractData.tHandleGameInfo.gameIcon;
            gmData.PostStatus = cardData.tHandleGameInteractData.tHandleGameInfo.postStatus;
            // A postStatus of 1 gives false; any other value gives true.
            isAppExit = gmData.PostStatus == 1 ? false : true;
            gmData.IsReserved = cardData.tHandleGameInteractData.tHandleGameInfo.isReserve == 1 ? true : false;
            gmData.LandingUrl = cardData.tHandleGameInteractData.tHandleGameInfo.linkUrl;
          }
          if (cardData.tHandleGameInteractData.tApkInfo != null)
          {
            gmData.PackageName = cardData.tHandleGameInteractData.tApkInfo.apkName;
            gmData.Channel = cardData.tHandleGameInteractData.tApkInfo.chId;
            gmData.CurFromId = cardData.tHandleGameInteractData.tApkInfo.curFromId;
            gmData.ExtFromId = cardData.tHandleGameInteractData.tApkInfo.extFromId;
          }
          if (cardData.tHandleGameInteractData.tHandleAlertInfo != null)
          {
            gmData.ApkInfo = cardData.tHandleGameInteractData.tHandleAlertInfo.apkInfo;
          }
          var ifSupportGameCenter = GameCenterCheck.Instance.IsSupportGameCenter();

          // Outside game type 1, a download button depends only on game-center support plus the
          // showOpenBtn and isAppExit terms below.
          var isShowDownloadBtn = ifSupportGameCenter;

          if (gmData.GameType == 1) //游戏类型
          {
            var alertInfo = cardData.tHandleGameInteractData.tHandleAlertInfo;
            var gameInfo = cardData.tHandleGameInteractData.tHandleGameInfo;
            var hasCloudGame = alertInfo != null && !String.IsNullOrWhiteSpace(alertInfo.cloudGamePcLink);
            if (alertInfo != null)
            {
              // With alert info present, support no longer counts; the card needs isSimulater 1, a
              // non-blank apkInfo and isAppExit false.
              isShowDownloadBtn = alertInfo.isSimulater == 1 && !String.IsNullOrWhiteSpace(alertInfo.apkInfo) && isAppExit == false;
            }

            // The open button applies only with no cloud-game link, a link url, and either a
            // non-simulator alert or no game-center support.
            showOpenBtn = !hasCloudGame && gameInfo != null && alertInfo != null && !string.IsNullOrEmpty(gameInfo.linkUrl) && (alertInfo.isSimulater != 1 || ifSupportGameCenter == false) && isAppExit == false;
          }
          // Parsed as (!showOpenBtn && isShowDownloadBtn) || isAppExit. Example: type 1,
          // postStatus 1, isSimulater 1 with apkInfo, and support present gives isShowDownloadBtn
          // true and showOpenBtn false, so the result is true.
          hasDownloadBtn = !showOpenBtn && isShowDownloadBtn || isAppExit;
        }
        else if (cardData.tMiniGameInteractData != null)
        {
          gmData.GameType = (int)cardData.tMiniGameInteractData.iGameType;
          gmData.GameName = cardData.tMiniGameInteractData.sName;
          gmData.GameIcon = cardData.tMiniGameInteractData.sIcon;
          gmData.GameId = cardData.tMiniGameInteractData.sMiniGameId;

          // Mini-game ad details travel in GameBtnInfo next to gmData so the plugin button can act
          // on them.
          GameBtnInfo.MiniGameAdInfo = new MiniGameInfo();

          var tmpInteractMiniGameInfo = cardData.tMiniGameInteractData;
          GameBtnInfo.MiniGameAdInfo.MpContext = cardData.mpContext;
          GameBtnInfo.MiniGameAdInfo.Id = tmpInteractMiniGameInfo.Id;
          GameBtnInfo.MiniGameAdInfo.MiniGameId = tmpInteractMiniGameInfo.sMiniGameId;
          GameBtnInfo.MiniGameAdInfo.LandingUrl = tmpInteractMiniGameInfo.LandingUrl;
          GameBtnInfo.MiniGameAdInfo.SdkConf = tmpInteractMiniGameInfo.SdkConf;
          GameBtnInfo.MiniGameAdInfo.Extra = tmpInteractMiniGameInfo.Extra;
          GameBtnInfo.MiniGameAdInfo.IsAd = tmpInteractMiniGameInfo.IsAd;
          GameBtnInfo.MiniGameAdInfo.TraceId = tmpInteractMiniGameInfo.TraceId;
          GameBtnInfo.MiniGameAdInfo.TemplateId = tmpInteractMiniGameInfo.TemplateId;
          GameBtnInfo.MiniGameAdInfo.ElementId = tmpInteractMiniGameInfo.ElementId;
          GameBtnInfo.MiniGameAdInfo.Index = cardData.iIndexPos.ToString();

          // Ad tracking runs each time the button is prepared, so on every refresh of an ad
          // mini-game card.
          if(tmpInteractMiniGameInfo.IsAd)
          {
            AdvertiseVM.Instance.SendReportSdkConfigToAdvertise(
                tmpInteractMiniGameInfo.Id,
                tmpInteractMiniGameInfo.SdkConf,
                tmpInteractMiniGameInfo.Extra
              );

            AdvertiseVM.Instance.WxMiniGameImpressionTrack(GameBtnInfo.MiniGameAdInfo,cardData);
          }
          if (gmData.GameType > 0)
          {
            hasDownloadBtn = true;
          }
        }

        // Set for every branch. When no data block matched, gmData keeps its defaults and
        // hasDownloadBtn stays false.
        gmData.AnchorUid = cardData.lPresenterId.ToString();
        GameBtnInfo.AppGameInfo = gmData;

        if (cardData.tBaseInteractData.bBigCard) //大卡
        {
          GameBtnInfo.BtnStyle = GBtnStyle.GBtnStyle_BorderTsBg;
        }
        else
        {
          GameBtnInfo.BtnStyle = GBtnStyle.GBtnStyle_BorderBg;
        }

        var gameBtnInfo = new GameButtonInfo();
        if (cardData.tBaseInteractData.bBigCard)
        {
          // Big cards get a 104x40 button with font 14; small cards get 56x28 with font 12.
          gameBtnInfo.BtnHeight = 40;
          gameBtnInfo.BtnWidth = 104;
          gameBtnInfo.BtnFontSize = 14;
          gameBtnInfo.BtnTextStyle = 1;
        }
        else
        {
          gameBtnInfo.BtnHeight = 28;
          gameBtnInfo.BtnWidth = 56;
          gameBtnInfo.BtnFontSize = 12;
          gameBtnInfo.BtnTextStyle = 0;
        }
        // The plugin picks the normal or installed label from the card's two action texts.
        Dictionary<int, string> btnTextInfo = new Dictionary<int, string>();
        btnTextInfo.Add((int)GameBtnTextType.btntext_normal, cardData.tBaseInteractData.sActionTxt);
        btnTextInfo.Add((int)GameBtnTextType.btntext_installed, cardData.tBaseInteractData.sActionTxtOpen);
        gameBtnInfo.BtnTextInfo = btnTextInfo;
        GameBtnInfo.ButtonInfo = gameBtnInfo;
        if (hasDownloadBtn)
        {
          //下载按钮构建
          if (this._downloadBtnView == null)
          {
            // 后续加载,防止页面卡顿.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
              try
              {
                // Checked again on the UI thread, because another queued refresh may have created
                // the button before this runs.
                if (this._downloadBtnView == null)
                {
                  Dictionary<string, object> dic = new Dictionary<string, object> { { "LoadGameButtonView", GameBtnInfo } };

                  // BtnGrid?.Children passes null if BtnGrid is not available.
                  _downloadBtnView = HomePageVM.Instance.gameCenterPlugin.CreateElement(this.BtnGrid?.Children, dic);
                  if (_downloadBtnView != null)
                  {
                    _downloadBtnView.PreviewMouseLeftButtonUp += _downloadBtnView_PreviewMouseLeftButtonUp;
                    _downloadBtnView.Visibility = Visibility.Visible;
                  }
                  else
                  {
                    // No element came back, so the caller's fallback (normalBtn for handle games)
                    // takes over.
                    nullBtnCB?.Invoke();
                  }
                }
              }
              catch (Exception ex)
              {
                LogHelper.LogError(ex.Message);
              }
            });
          }
          else
          {
            // An existing button is updated in place with the new card data, keyed by
            // GameBtnInfo's full type name.
            Dictionary<string, object> dic = new Dictionary<string, object> { { GameBtnInfo.GetType().ToString(), GameBtnInfo }, { "GameButton", _downloadBtnView } };

            HomePageVM.Instance.gameCenterPlugin.SetBusData(dic);

          }
        }
        else
        {
          // No download button: a big card with an open button gets a fixed scan-to-download
          // label, and direct-open game types show the open text.
          if ((showOpenBtn) && cardData.tBaseInteractData.bBigCard)
          {
            cardData.tBaseInteractData.sActionTxt = "扫码下载";
          }
          else if (gmData.GameType == (int)EGameType.EGT_IP || gmData.GameType == (int)EGameType.EGT_NUBIA || gmData.GameType == (int)EGameType.EGT_HANDBOXPC) //直接打开类型
          {
            cardData.tBaseInteractData.sActionTxt = cardData.tBaseInteractData.sActionTxtOpen;
          }
          // Lets handle-game cards fall back to normalBtn when no download button applies.
          nullBtnCB?.Invoke();
        }


        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
        {
          try
          {
            // The download button and normalBtn never show together; showing one hides the other.
            if (_downloadBtnView != null && hasDownloadBtn)
            {
              _downloadBtnView.Visibility = Visibility.Visible;
              this.normalBtn.Visibility = Visibility.Hidden;
            }

            if (cardData.tBaseInteractData.eType != EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR
            && cardData.tBaseInteractData.eType != EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME &&
            cardData.tBaseInteractData.eType != EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE)
            {
              //当前没有该类型的下载按钮，不显示
              if (_downloadBtnView != null)
              {
                _downloadBtnView.Visibility = Visibility.Hidden;
              }
            }
            else if (!hasDownloadBtn)
            {
              // Hides a button reused from an earlier card when this card needs none.
              if (_downloadBtnView != null)
              {
                _downloadBtnView.Visibility = Visibility.Hidden;
              }
            }
          }
          catch (Exception ex)
          {
            LogHelper.LogError(ex.Message);
          }
        });

      }
      catch (Exception ex)
      {
        LogHelper.LogError(ex.ToString());
      }
    }

    /// <summary>
    /// Preview mouse-up on the plugin button reuses the card button's click logic, so these clicks
    /// are acted on and reported the same way.
    /// </summary>
    void _downloadBtnView_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        if (sender is FrameworkElement)
        {
          btnChange_Click(sender, e);
        }
      }
      catch (Exception ex)
      {
        LogHelper.LogError(ex.ToString());
      }
    }

    /// <summary>
    /// Acts by interaction type: follow subscribes, game and accompany types enter the room, and
    /// ads open their landing. Each handled click is reported.
    /// </summary>
    private void btnChange_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        var data = this.DataContext as CardInfo;
        if (sender is FrameworkElement && data != null)
        {
          if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW)
          {
            // Follow goes ahead only when Login returns true; otherwise nothing is subscribed, but
            // the click is still reported.
            if (LoginService.Instance.Login(FXService.Instance.GetTopWnd()))
            {
              var windowHandle = new WindowInteropHelper(FXService.Instance.GetTopWnd()).Handle;

              SubscribeReq req = new SubscribeReq();
              req.sSource = "HomePage";
              req.lUserId = data.lPresenterId;
              req.iSubscribeType = 0;
              req.lTopWnd = (IntPtr)windowHandle;

              if (data.tFollowInteractData != null)
              {
                // Marks the card as followed before posting, so a later big-card refresh hides the
                // follow button through the iFollowType 1 rule.
                data.tFollowInteractData.iFollowType = 1;
              }
              this.normalBtn.Visibility = Visibility.Hidden;
              MsgService.PostMsg(req);
            }
            else
            {
              //未登录
            }

          }
          else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE
            )
          {
            HomePageVM.Instance.EnterCardLiveRoom(data, 1, 1);
          }
          else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_AD)
          {
            var tmpAdvInfo = data.tAdvInfo;
            // QR-scan ads, or ads with no landing url, do nothing here and leave the event
            // unhandled.
            if (tmpAdvInfo.iLocalType == MediaAdvLocalType.QR_Scan || String.IsNullOrEmpty(tmpAdvInfo.sLandingUrl))
            {
              //广告二维码
            }
            else
            {
              e.Handled = true;
              if (String.IsNullOrEmpty(tmpAdvInfo.sLandingUrl))
              {
                return;
              }
              tmpAdvInfo.AdvertiseLanding();
              tmpAdvInfo.UpadatePlayProgress();
              var handelEvent = (sender as FrameworkElement).Tag.ToString();
              // The reported click area is the ad's own action text.
              handelEvent = tmpAdvInfo.sActionTxt;
              tmpAdvInfo.sPlayAmsJson = "";
              tmpAdvInfo.ReportTrack(ETrackType.MediaEvent_Click, true, new NewHsReportInfo { AdStyle = "feedcard"+data.iIndexPos.ToString(),AdClickArea = handelEvent,CloseType = "" });
            }
          }
          // Reported for every type that reaches this point, including a follow click that did not
          // log in.
          HomePageVM.Instance.EPCReport("click/live_card_attachment", data, _downloadBtnView);
        }
      }
      catch (Exception ex)
      {
        LogHelper.LogError(ex.ToString());
      }
    }

    /// <summary>
    /// Game and accompany types enter with (1, 2) and follow enters with (0, 2), marking the event
    /// handled. Any other type is not handled and is only reported.
    /// </summary>
    private void mainBorder_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        var data = this.DataContext as CardInfo;
        if (data == null)
        {
          return;
        }
        if (sender is FrameworkElement)
        {
          if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_MINIGAME ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_ACCOMPANY ||
            data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE)
          {
            HomePageVM.Instance.EnterCardLiveRoom(data, 1, 2); //直接进频道
            e.Handled = true;

          }
          else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_FOLLOW)
          {
            //直接进频道
            HomePageVM.Instance.EnterCardLiveRoom(data, 0, 2);
            e.Handled = true;
          }

          HomePageVM.Instance.EPCReport("click/live_card_attachment", data, _downloadBtnView);
        }
      }
      catch (Exception ex)
      {
        LogHelper.LogError(ex.ToString());
      }
    }
  }
}
