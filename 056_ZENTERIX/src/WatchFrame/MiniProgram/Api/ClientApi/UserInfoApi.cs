using System;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
  internal class UserInfoApi : ClientBaseApi
  {
    public void getUserInfo(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, (Action) (() => this.ReqUserInfo(apiProperty)));
    }

    private void ReqUserInfo(ApiProperty apiProperty)
    {
      UserInfoReq userInfoReq = new UserInfoReq();
      userInfoReq.act = (Action<object>) Delegate.Combine((Delegate) userInfoReq.act, (Delegate) (Action<object>) (obj =>
      {
        if (!(obj is UserInfoRsp userInfoRsp))
        {
          this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取用户信息失败!");
        }
        else
        {
          this.OnExecuteFinish(apiProperty, (object) new Zenterix.WatchFrame.MiniProgram.Api.Model.UserInfo()
          {
            userNick = userInfoRsp.UserNick,
            userAvatarUrl = userInfoRsp.HeaderUrl,
            userLevel = userInfoRsp.UserLevel
          });
        }
      }));
      Zenterix.MessageBus.CommImpl.Impl.PostMessage((object) userInfoReq);
    }

    public void getTid(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, (Action) (() => this.ReqTid(apiProperty)));
    }

    private void ReqTid(ApiProperty apiProperty)
    {
      try
      {
        ZENTERIX.UserId userId = MsgBus.CenterInfo.Instance().UserId(false);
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
          this.OnExecuteFinish(apiProperty, (object) data);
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
      this.OnGrantedUserAuthorization(apiProperty, (Action) (() => this.ReqCurrentUserInfo(apiProperty)));
    }

    private void ReqCurrentUserInfo(ApiProperty apiProperty)
    {
      try
      {
        if (!MsgBus.CenterInfo.Instance().bLogined)
        {
          this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取当前用户信息失败!");
        }
        else
        {
          CurrentUserInfo currentUserInfo = new CurrentUserInfo()
          {
            imid = MsgBus.CenterInfo.Instance().lYYId.ToString(),
            uid = MsgBus.CenterInfo.Instance().UserId(false).lUid,
            status = "ok",
            err_code = 0,
            elriliaToken = MsgBus.CenterInfo.Instance().UserId(false).sToken,
            ticketType = MsgBus.CenterInfo.Instance().UserId(false).iTokenType.ToString(),
            avatarUrl = MsgBus.CenterInfo.Instance().sAvatarUrl,
            sex = MsgBus.CenterInfo.Instance().iGender == 1 ? "male" : "female",
            name = MsgBus.CenterInfo.Instance().sLoginUserNick,
            sign = MsgBus.CenterInfo.Instance().sUserSign,
            userLevel = MsgBus.CenterInfo.Instance().iUserLevel,
            userCurrentExp = MsgBus.CenterInfo.Instance().lUserExp.ToString(),
            nextLevelExp = "",
            dailyExp = "",
            nobleInfo = new NobleInfo()
            {
              isNoble = MsgBus.CenterInfo.Instance().iNobleState != 1,
              uid = MsgBus.CenterInfo.Instance().UserId(false).lUid,
              validDate = "",
              nobleName = MsgBus.CenterInfo.Instance().sNobleName,
              nobleLevel = MsgBus.CenterInfo.Instance().iNobleLevel,
              nobleNick = "",
              channelInfo = new ChannelInfo()
              {
                tid = MsgBus.CenterInfo.Instance().lRoomTid,
                sid = MsgBus.CenterInfo.Instance().lRoomSid,
                pid = MsgBus.CenterInfo.Instance().lRoomPid,
                presenterNick = MsgBus.CenterInfo.Instance().sRoomPresenterNick
              }
            }
          };
          this.OnExecuteFinish(apiProperty, (object) currentUserInfo);
        }
      }
      catch
      {
        this.OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "获取当前用户信息失败!");
      }
    }

    public void getJWT(ApiProperty apiProperty)
    {
      this.OnGrantedUserAuthorization(apiProperty, (Action) (() => this.ReqJWT(apiProperty)));
    }

    private void ReqJWT(ApiProperty apiProperty)
    {
      JwtInfo data = new JwtInfo()
      {
        jwt = MsgBus.CenterInfo.Instance().FuncGetWebtoken?.Invoke()
      };
      this.OnExecuteFinish(apiProperty, (object) data);
    }
  }
}
