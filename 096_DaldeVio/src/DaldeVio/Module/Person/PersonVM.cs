/*
 * Holds the signed-in user's card data (nickname, gender, avatar, level and experience, noble
 * rank, gift tickets and coin balance) as bindable properties on one lazily created instance. A
 * login change goes through CheckUpdateUserInfo, which skips repeat refreshes for the same uid,
 * then sends four independent network requests whose callbacks fill the properties as each
 * response arrives. The noble request is sent only from the profile callback. Each request and
 * each callback catches and logs its own exceptions, so one failed call leaves the other
 * properties at their previous values. The class also shows the safe-verify dialog on the UI
 * thread and reports clicks on card options.
 */
using System;
using System.Collections.Generic;
using ZENTERIX;
using DaldeVio.Module.Person.UserSafeVerify;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Converter;
using Wup;

namespace DaldeVio.Module.Person;

public class PersonVM : ViewModelBase
{
    private string _sUserIcon = "";
    private bool _bIsLogined = false;
    private string _sUserName = "";
    private int _iUserGender = 1;
    private bool _bShowGenderIcon = false;
    /// <summary>
    /// Kept as text because the balance callback copies the server's string unchanged; "0.00" is
    /// shown until a matching balance arrives.
    /// </summary>
    private string _sHyCoinCount = "0.00";
    /// <summary>
    /// Holds the raw gift item count divided by 1000.
    /// </summary>
    private double _dGiftTicketCount = 0;
    private int _iUserLevel = 0;
    private long _lCurLevelExp = 0;
    private long _lNextLevelExp = 0;
    private long _lDailyIncExp = 0;
    private long _lNeedExpToLevelUp = 0;
    private int _iNoble = 0;
    private bool _bShowNobleIcon = false;
    /// <summary>
    /// The popup window's mouse enter handler sets this to true and its mouse leave handler sets it
    /// back to false.
    /// </summary>
    public bool bEnterPopup = false;
    public bool bEnterAvatarBtn = false;

    /// <summary>
    /// 上一个uid
    /// </summary>
    long lLastUid = 0;
    /// <summary>
    /// 记录
    /// </summary>
    long lLastUpdateTimeTick = 0;
    /// <summary>
    /// Non-null only while the dialog is open; the show method checks it to refuse a second dialog.
    /// </summary>
    private UserSafeVerifyWindow safeVerifyWindow;

    /// <summary>
    /// Lazy&lt;T&gt; in its default mode builds the instance only once, even if several threads
    /// read Instance first.
    /// </summary>
    private static readonly Lazy<PersonVM> LazeVm = new Lazy<PersonVM> (() => new PersonVM ());

    internal static PersonVM Instance => LazeVm.Value;

  
    /// <summary>
    /// Each property below pairs a private field with Set and passes its own name; the popup window
    /// binds to them because it uses this instance as its DataContext.
    /// </summary>
    public bool bIsLogined
    {
        get => _bIsLogined;
        set => Set (nameof (bIsLogined), ref _bIsLogined, value);
    }

    public string sUserIcon
    {
        get => _sUserIcon;
        set => Set (nameof (sUserIcon), ref _sUserIcon, value);
    }

    public string sUserName
    {
        get => _sUserName;
        set => Set (nameof (sUserName), ref _sUserName, value);
    }

    public int iUserGender
    {
        get => _iUserGender;
        set => Set (nameof (iUserGender), ref _iUserGender, value);
    }

    public bool bShowGenderIcon
    {
        get => _bShowGenderIcon;
        set => Set (nameof (bShowGenderIcon), ref _bShowGenderIcon, value);
    }


    public string sHyCoinCount
    {
        get => _sHyCoinCount;
        set => Set (nameof (sHyCoinCount), ref _sHyCoinCount, value);
    }

    public double dGiftTicketCount
    {
        get => _dGiftTicketCount;
        set => Set (nameof (dGiftTicketCount), ref _dGiftTicketCount, value);
    }

    public int iUserLevel
    {
        get => _iUserLevel;
        set => Set (nameof (iUserLevel), ref _iUserLevel, value);
    }

    public long lCurLevelExp
    {
        get => _lCurLevelExp;
        set => Set (nameof (lCurLevelExp), ref _lCurLevelExp, value);
    }

    public long lNextLevelExp
    {
        get => _lNextLevelExp;
        set => Set (nameof (lNextLevelExp), ref _lNextLevelExp, value);
    }


    public long lDailyIncExp
    {
        get => _lDailyIncExp;
        set => Set (nameof (lDailyIncExp), ref _lDailyIncExp, value);
    }

    public long lNeedExpToLevelUp
    {
        get => _lNeedExpToLevelUp;
        set => Set (nameof (lNeedExpToLevelUp), ref _lNeedExpToLevelUp, value);
    }

    public int iNoble
    {
        get => _iNoble;
        set => Set (nameof (iNoble), ref _iNoble, value);
    }

    public bool bShowNobleIcon
    {
        get => _bShowNobleIcon;
        set => Set (nameof (bShowNobleIcon), ref _bShowNobleIcon, value);
    }

    /// <summary>
    /// Either refreshes the data for the current uid or clears the avatar and lLastUid; resetting
    /// lLastUid lets the next login fetch at once instead of waiting for the throttle window to
    /// pass.
    /// </summary>
    public void HandleLoginStateChange()
    {
        try
        {
            bIsLogined = FXService.Instance.bLogined;
            if (bIsLogined)
            {
                CheckUpdateUserInfo (FXService.Instance.lUid);
            }
            else
            {
                sUserIcon = "";
                lLastUid = 0;
            }
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    /// <summary>
    /// Throttles refreshes: a call with the same uid as last time, within 100,000,000 ticks (10
    /// seconds at 100 ns per tick), returns without sending. Example: uid 42 at time T fetches, at
    /// T+4 s it is skipped, at T+11 s it fetches again; a different uid always fetches.
    /// </summary>
    public void CheckUpdateUserInfo(long lUid)
    {
        try
        {
            if (lUid == lLastUid)
            {
                if ((DateTime.Now.Ticks - lLastUpdateTimeTick)<100000000)
                {
                    return;
                }
            }
            // The uid and time are stored before anything is sent, so the throttle counts from the
            // request, and a request that later fails still blocks retries for 10 seconds.
            lLastUid = lUid;
            lLastUpdateTimeTick = DateTime.Now.Ticks;

            // The four requests are independent; none waits for another, and their callbacks may
            // arrive in any order.
            GetUserProfileAsync ();
            GetUserLevelInfoAsync ();
            GetCardPackageAsync ();
            GetCardHyIconCount ();
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    /// <summary>
    /// 异步get卡片用户信息
    /// </summary>
    private void GetUserProfileAsync()
    {
        try
        {
            // Only this request stores req as reqContext, which lets its callback check which uid
            // it was sent for.
            GetUserProfileReq req = new GetUserProfileReq ()
            {
                tId = FXService.Instance.UserId (),
                lUid = FXService.Instance.lUid
            };
            TafReq tafReq = new TafReq ()
            {
                reqPack = WupHelper.MakeupPacket<GetUserProfileReq> (req, "huyauserui", "getUserProfile"),
                reqContext = req
            };
            tafReq.OnCallRsp += OnGetUserProfileAction;
            NetService.Instance.Req (tafReq);
            LoginService.LogInfo ($"req user profile: uid={req.lUid}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }
    /// <summary>
    /// 回调获取卡片用户信息
    /// </summary>
    /// <param name="obj"></param>
    private void OnGetUserProfileAction(TafRsp obj)
    {
        try
        {
            // A null response, a nonzero retCode or a missing packet each end here with a log line
            // and no property change.
            if (obj == null || obj.retCode != 0 || obj.rspPack == null)
            {
                if (obj != null)
                {
                    LoginService.LogError ($"user profile rsp parm error! , retCode:{obj.retCode}");
                }
                else
                {
                    LoginService.LogError ("user profile rsp is null!");
                }
                return;
            }

            // Drops a response whose uid no longer matches the logged-in one, for example after an
            // account switch while the request was in flight, so an old profile cannot overwrite
            // the new user's card.
            if ((obj.reqContext as GetUserProfileReq).lUid != FXService.Instance.lUid)
            {
                return;
            }

            GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp> (obj.rspPack);
            if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
            {
                LoginService.LogError ("rsp error!");
                return;
            }
            sUserName = rsp.tUserProfile.tUserBase.sNickName;
            iUserGender = rsp.tUserProfile.tUserBase.iGender;
            // The icon is shown only for gender values 0 and 1; any other value hides it, while
            // iUserGender keeps that value.
            bShowGenderIcon = ((iUserGender == 0) || (iUserGender == 1));
            sUserIcon = rsp.tUserProfile.tUserBase.sAvatarUrl;
            
            // The noble lookup is chained here, so it runs only after a valid profile for the
            // current uid; if the profile request fails, iNoble and bShowNobleIcon keep their old
            // values.
            GetNobleInfoAsync ();
            LoginService.LogInfo ($"UserName={sUserName}, UserGender={iUserGender}, UserIcon={sUserIcon}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void GetNobleInfoAsync()
    {
        try
        {
            NobleInfoReq req = new NobleInfoReq ();
            // Unlike the other requests, this one passes true to UserId, and lUid is copied from
            // the id it returns.
            req.tUserId = FXService.Instance.UserId (true);
            req.lUid = req.tUserId.lUid;
            TafReq tafReq = new TafReq ()
            {
                reqPack = WupHelper.MakeupPacket<NobleInfoReq> (req, "NobleServer", "GetNobleInfo")
            };
            tafReq.OnCallRsp += OnGetNobleInfoAction;
            NetService.Instance.Req (tafReq);
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void OnGetNobleInfoAction(TafRsp obj)
    {
        try
        {
            // Unlike the profile callback, this one does not check retCode; any response with a
            // packet is decoded, and a null decode result is caught by the next check.
            if (obj == null || obj.rspPack == null)
            {
                string retStr = "noble info rsp is null! ";
                if (obj != null)
                {
                    retStr = $"noble info rsp parm error! , retCode:{obj.retCode}";
                }
                LoginService.LogError (retStr);
                return;
            }
            NobleInfoRsp resp = WupHelper.PacketToResp<NobleInfoRsp> (obj.rspPack);
            if (resp == null || resp.tInfo == null)
            {
                LoginService.LogError ("rsp error!");
                return;
            }

            // -1 is passed when the level attribute is missing; the converter maps the server
            // level and this type to the local level.
            int iType = resp.tInfo.tLevelAttr != null ? resp.tInfo.tLevelAttr.iAttrType : -1;
            iNoble = ConverterService.Instance.GetLocalNobleLevel (resp.tInfo.iNobleLevel, iType);

            int nState = resp.tInfo.iNobleStatus;
            // The icon is shown only for status 2 or 3; every other status hides it.
            bShowNobleIcon = (nState == 2) || (nState == 3);
            LoginService.LogInfo ($"local noble level:{iNoble}, bShowNobleIcon:{bShowNobleIcon}, noble state:{nState}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void GetUserLevelInfoAsync()
    {
        try
        {
            GetUserLevelPrivilegePageReq req = new GetUserLevelPrivilegePageReq ();
            req.tId = FXService.Instance.UserId ();
            req.vType = new List<int>() { 0 };
            TafReq tafReq = new TafReq ()
            {
                reqPack = WupHelper.MakeupPacket<GetUserLevelPrivilegePageReq> (req, "wupui", "getUserLevelPrivilegePage")
            };
            tafReq.OnCallRsp += OnGetUserLevelInfoAction;
            NetService.Instance.Req (tafReq);
            LoginService.LogInfo ($"Req Is Sended: Uid={req.tId.lUid}, TokenType={req.tId.iTokenType}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void OnGetUserLevelInfoAction(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.rspPack == null)
            {
                string retStr = "user levelinfo rsp is null! ";
                if (obj != null)
                {
                    retStr = $"user levelinfo rsp parm error! , retCode:{obj.retCode}";
                }
                LoginService.LogError (retStr);
                return;
            }
            GetUserLevelPrivilegePageRsp resp = WupHelper.PacketToResp<GetUserLevelPrivilegePageRsp> (obj.rspPack);
            // Both parts must be present; if tExpPriv is missing, the level fields are not updated
            // even though tUserInfo arrived.
            if (resp == null || resp.tUserInfo == null || resp.tExpPriv == null)
            {
                LoginService.LogError ("rsp error!");
                return;
            }
            PrivilegeUserBaseInfo info = resp.tUserInfo;
            iUserLevel = info.iLevel;
            lCurLevelExp = info.lLevelExp;
            lNextLevelExp = info.lNextLevelExp;
            lDailyIncExp = info.lDailyIncExp;
            // Remaining experience is computed here rather than read from the response: next 1500
            // and current 1200 give 300.
            lNeedExpToLevelUp = lNextLevelExp - lCurLevelExp;
            // The level is posted on the message bus after the properties are set, so other
            // modules receive the same value the card shows.
            MsgService.PostMsg(new VelreNex.WelriVo.UserLevel() { iLevel=iUserLevel});

            UserLevelExpPrivilege expPriv = resp.tExpPriv;
            LoginService.LogInfo ($"user level:{iUserLevel}, UserLevelPrivilege.iIsEnabled: {expPriv.iIsEnabled}, UserLevelPrivilege.lRemainTime： {expPriv.lRemainTime}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void GetCardPackageAsync()
    {
        try
        {
            GetUserCardPackageReq req = new GetUserCardPackageReq ();
            req.tId = FXService.Instance.UserId ();
            req.eTempleteType = (int)ETempleteType.ETempleteTypeHyIcon;
            req.eSource = (int)EUserCardItemSource.EUserCardItemSourcePC;
            TafReq tafReq = new TafReq ()
            {
                reqPack = WupHelper.MakeupPacket<GetUserCardPackageReq> (req, "liveui", "getUserCardPackage")
            };
            tafReq.OnCallRsp += OnGetCardPackageAction;
            NetService.Instance.Req (tafReq);
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void OnGetCardPackageAction(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.rspPack == null)
            {
                string retStr = "card package rsp is null! ";
                if (obj != null)
                {
                    retStr = $"card package rsp parm error! , retCode:{obj.retCode}";
                }
                LoginService.LogError (retStr);
                return;
            }
            GetUserCardPackageResp resp = WupHelper.PacketToResp<GetUserCardPackageResp> (obj.rspPack);
            if (resp == null || resp.vUserCardItemCountLists == null)
            {
                LoginService.LogError ("rsp error!");
                return;
            }
            // Only the first item of the gift red packet type is used; if there is none,
            // dGiftTicketCount keeps its previous value.
            foreach(CardItemCountInfo info in resp.vUserCardItemCountLists)
            {
                if (info.iItemType == (int)EItemType.EItemTypeGiftRedPacket)
                {
                    // The count is divided by 1000 in floating point: 2500 becomes 2.5 and 1
                    // becomes 0.001.
                    dGiftTicketCount = (double)info.iItemCount / 1000;
                    break;
                }
            }
            LoginService.LogInfo ($"GiftTicketCount={dGiftTicketCount}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    private void GetCardHyIconCount()
    {
        try
        {
            // This request uses a different shape: uid, token and token type are sent as strings
            // inside commonData, not as a user id object.
            SELNODEX.GetBalanceReq req = new SELNODEX.GetBalanceReq ();
            var temCommonData = new SELNODEX.CommonRequest ();
            temCommonData.uid = FXService.Instance.UserId (false).lUid.ToString ();
            temCommonData.token = FXService.Instance.UserId (false).sToken;
            temCommonData.tokenType = $"{FXService.Instance.UserId (false).iTokenType}";
            var temreqData = new SELNODEX.GetBalanceReqData ();
            temreqData.accountType = "hyc";
            req.commonData = temCommonData;
            req.reqData = temreqData;
            TafReq tafReq = new TafReq ()
            {
                reqPack = WupHelper.MakeupPacket<SELNODEX.GetBalanceReq> (req, "hypayui", "coin_getBalance")
            };
            tafReq.OnCallRsp += OnGetCardHyIconCountAction;
            NetService.Instance.Req (tafReq);
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message); 
        }
    }

    private void OnGetCardHyIconCountAction(TafRsp obj)
    {
        try
        {
            if (obj == null || obj.rspPack == null)
            {
                PersonLog.Info ($"GetCardHyIconCountAction obj or obj.rspPack is null!");
                return;
            }

            SELNODEX.GetBalanceRsp resp = WupHelper.PacketToResp<SELNODEX.GetBalanceRsp> (obj.rspPack);
            // Only a status equal to "success" is accepted; anything else is logged at info level,
            // not as an error.
            if (resp == null || resp.rsp.status != "success")
            {
                PersonLog.Info ($"rsp error!");
                return;
            }
            var data = resp.rspData;
            // The balance is applied only when it is for the current uid and the requested account
            // type, which keeps a late reply for a previous account off the card.
            if (data.uid == FXService.Instance.UserId(false).lUid.ToString() && data.accountType == "hyc")
            {
                sHyCoinCount = data.useableBalance;
            }
            PersonLog.Info ($"[QMS] data.uid={data.uid}，data.accountType={data.accountType}，data.useableBalance={data.useableBalance}");
        }
        catch (Exception ex)
        {
            PersonLog.Error (ex.Message);
        }
    }

    /// <summary>
    /// 展示 用户安全环境检查
    /// </summary>
    public void ShowUserSafeVerifyWnd(bool bCross, long hwnd)
    {
        // Marshalled to the UI thread because it creates and owns a WPF window; callers may be on
        // any thread.
        Helper.InvokeOnUIAsync (() =>
        {
            try
            {
                // ShowDialog blocks this callback until the dialog closes, so the field stays
                // non-null while the dialog is open and any further request is ignored.
                if (safeVerifyWindow == null)
                {
                    safeVerifyWindow = new UserSafeVerifyWindow ();

                    // Without bCross, the owner is the app's top window. With bCross, a nonzero
                    // hwnd becomes the owner through WindowInteropHelper, which accepts a native
                    // handle; a value of 0 falls back to the top window.
                    if (!bCross)
                    {
                        safeVerifyWindow.Owner = FXService.Instance.GetTopWnd ();
                    }
                    else
                    {
                        if (hwnd != 0)
                        {
                            new System.Windows.Interop.WindowInteropHelper (safeVerifyWindow).Owner = (IntPtr)hwnd;
                        }
                        else
                        {
                            safeVerifyWindow.Owner = FXService.Instance.GetTopWnd ();
                        }
                    }

                    safeVerifyWindow.ShowDialog ();
                    // Clearing the field after the dialog closes lets the next call open a new
                    // one; the catch clears it too, so an exception does not block later calls.
                    safeVerifyWindow = null;
                }
            }
            catch (Exception ex)
            {
                safeVerifyWindow = null;
                PersonLog.Error (ex.Message);
            }
        });
    }

    /// <summary>
    /// Sends one click event with the chosen option text and is_anchor, which is "0" when MainVM
    /// reports an audience user and "1" otherwise.
    /// </summary>
    public void ReportMyCardOption(String sth)
    {
        List<Tuple<String, String>> list = new List<Tuple<String, String>> ();
        list.Add (new Tuple<String, String> ("option", sth));
        list.Add (new Tuple<String, String> ("is_anchor", DaldeVio.ViewModel.MainVM.Instance.bAudience ? "0" : "1"));
        WelriTo.ReportEventWithPropParam ("click/mycard_option", "点击设置项", list, "通用页面", "个人卡片");
    }
}
