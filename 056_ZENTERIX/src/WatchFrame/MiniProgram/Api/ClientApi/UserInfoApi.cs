/*
 * Mini program api calls that return information about the current user. Each public method hands
 * its private request step to OnGrantedUserAuthorization as a callback, so that step runs only
 * when the base class invokes it. Every request step ends in exactly one OnExecuteFinish or
 * OnExecuteError for the same apiProperty. getUserInfo waits for an asynchronous message bus
 * reply. The other requests read the shared CenterInfo singleton directly and answer at once.
 */
using System;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
  internal class UserInfoApi : ClientBaseApi
  {
    public void getUserInfo(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, () => this.ReqUserInfo(apiProperty));
    }

    private void ReqUserInfo(ApiProperty apiProperty)
    {
      UserInfoReq userInfoReq = new UserInfoReq();
      // Delegate.Combine appends this handler to whatever act already holds instead of replacing
      // it. Any reply that is not a UserInfoRsp, null included, is reported as InternalFailure.
      userInfoReq.act = (Action<object>) Delegate.Combine((Delegate) userInfoReq.act, (Delegate) (Action<object>) (obj =>
      {
        if (!(obj is UserInfoRsp userInfoRsp))
        {
          this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取用户信息失败!");
        }
        else
        {
          this.OnExecuteFinish(apiProperty, new Zenterix.WatchFrame.MiniProgram.Api.Model.UserInfo()
          {
            userNick = userInfoRsp.UserNick,
            userAvatarUrl = userInfoRsp.HeaderUrl,
            userLevel = userInfoRsp.UserLevel
          });
        }
      }));
      // The handler is attached before posting, so the reply cannot arrive with no handler in
      // place. The result comes back later through act, not from this call.
      Zenterix.MessageBus.CommImpl.Impl.PostMessage(userInfoReq);
    }

    public void getTid(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, () => this.ReqTid(apiProperty));
    }

    private void ReqTid(ApiProperty apiProperty)
    {
      try
      {
        ZENTERIX.UserId userId = global::MsgBus.CenterInfo.Instance().UserId(false);
        // A null UserId or any exception skips the success branch and falls through to the single
        // error report below.
        if (userId != null)
        {
          Tid data = new Tid()
          {
            tId = new TidInfo()
            {
              lUid = userId.lUid,
              sGuid = userId.sGuid,
              sToken = userId.sToken,
              sZenteRixUA = userId.sZenteRixUA,
              sCookie = userId.sCookie,
              iTokenType = userId.iTokenType
            }
          };
          this.OnExecuteFinish(apiProperty, data);
          // Returning here keeps a successful call from also reporting the error after the try
          // block.
          return;
        }
      }
      catch
      {
      }
      this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取tId失败");
    }

    public void getCurrentUserInfo(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, () => this.ReqCurrentUserInfo(apiProperty));
    }

    private void ReqCurrentUserInfo(ApiProperty apiProperty)
    {
      try
      {
        // A user who is not logged in gets an error before any field is read.
        if (!global::MsgBus.CenterInfo.Instance().bLogined)
        {
          this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取当前用户信息失败!");
        }
        else
        {
          // UserId(false) is called again for several fields. If it returns null, the dereference
          // throws and the catch reports the error. nextLevelExp, dailyExp, validDate and
          // nobleNick are always empty strings. sex is "male" only when iGender is 1, so 0 or 2
          // gives "female".
          CurrentUserInfo currentUserInfo = new CurrentUserInfo()
          {
            imid = global::MsgBus.CenterInfo.Instance().lYYId.ToString(),
            uid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid,
            status = "ok",
            err_code = 0,
            elriliaToken = global::MsgBus.CenterInfo.Instance().UserId(false).sToken,
            ticketType = global::MsgBus.CenterInfo.Instance().UserId(false).iTokenType.ToString(),
            avatarUrl = global::MsgBus.CenterInfo.Instance().sAvatarUrl,
            sex = global::MsgBus.CenterInfo.Instance().iGender == 1 ? "male" : "female",
            name = global::MsgBus.CenterInfo.Instance().sLoginUserNick,
            sign = global::MsgBus.CenterInfo.Instance().sUserSign,
            userLevel = global::MsgBus.CenterInfo.Instance().iUserLevel,
            userCurrentExp = global::MsgBus.CenterInfo.Instance().lUserExp.ToString(),
            nextLevelExp = "",
            dailyExp = "",
            nobleInfo = new NobleInfo()
            {
              isNoble = global::MsgBus.CenterInfo.Instance().iNobleState != 1,
              uid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid,
              validDate = "",
              nobleName = global::MsgBus.CenterInfo.Instance().sNobleName,
              nobleLevel = global::MsgBus.CenterInfo.Instance().iNobleLevel,
              nobleNick = "",
              channelInfo = new ChannelInfo()
              {
                tid = global::MsgBus.CenterInfo.Instance().lRoomTid,
                sid = global::MsgBus.CenterInfo.Instance().lRoomSid,
                pid = global::MsgBus.CenterInfo.Instance().lRoomPid,
                presenterNick = global::MsgBus.CenterInfo.Instance().sRoomPresenterNick
              }
            }
          };
          this.OnExecuteFinish(apiProperty, currentUserInfo);
        }
      }
      catch
      {
        this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取当前用户信息失败!");
      }
    }

    public void getJWT(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, () => this.ReqJWT(apiProperty));
    }

    private void ReqJWT(ApiProperty apiProperty)
    {
      // With no FuncGetWebtoken set, ?. yields a null jwt, and the call still reports success
      // rather than an error.
      JwtInfo data = new JwtInfo()
      {
        jwt = global::MsgBus.CenterInfo.Instance().FuncGetWebtoken?.Invoke()
      };
      this.OnExecuteFinish(apiProperty, data);
    }
  }
}
