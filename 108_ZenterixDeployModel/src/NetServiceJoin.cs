using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Net;
using Wup;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.DeployModel
{
    /// <summary>
    /// Hands the requests, pushes, groups and login state of the message bus (165) to this
    /// process's network and login (044), as DeployImpl does for its own net service; each program
    /// that reaches 165 calls Start at its start.
    /// </summary>
    public static class NetServiceJoin
    {
        private static bool _bStarted;

        public static void Start()
        {
            if (_bStarted)
            {
                return;
            }
            _bStarted = true;
            var bus = Zenterix.MessageBus.NetImpl.Impl;
            bus.TafReqAction = req => NetService.Instance.Req(new TafReq
            {
                reqPack = req.Pack,
                reqContext = req.TempObj,
                lTimeoutTime = req.iTimeoutTime * 1000L,
                // act3's code is the server's return code; a failed request hands on a null packet
                // with the failure as the code.
                OnCallRsp = rsp =>
                {
                    req.act?.Invoke(rsp.rspPack);
                    req.act2?.Invoke(rsp.rspPack, rsp.reqContext);
                    req.act3?.Invoke(rsp.rspPack, rsp.reqContext, rsp.rspPack != null ? rsp.retCode : rsp.iSuccess);
                }
            });
            bus.IsTestAction = () => FXService.Instance.bDevEnv;
            bus.WSStateAction = NetService.Instance.IsHasWsConnected;
            bus.ActWsRegGlobalGroup = (bReg, vGroup) => vGroup.ForEach(sGroup => NetService.Instance.RegGlobalGroup(sGroup, bReg));
            bus.ActWsRegP2PGroup = NetService.Instance.WsRegP2PGroup;
            NetService.Instance.wsPushAction += (lUri, lMsgId, vData) => bus.DoDataPush2(lUri, vData, lMsgId);

            var center = global::MsgBus.CenterInfo.Instance();
            center.FuncGetOTP = () =>
            {
                KeyValuePair<int, string> otp = LoginService.Instance.GetOTP();
                return new global::MsgBus.Login.OTPInfo { iTokenType = otp.Key, sToken = otp.Value };
            };
            LoginService.Instance.LoginStateChanged += context =>
            {
                center.OnCallLoginState(context.lUid, context.bLogined);
                // 165 keeps the login (and the passport its gift requests send) from its LoginNotice.
                Zenterix.MessageBus.CommImpl.Impl.SendMessage(new LoginNotice
                {
                    LoginType = context.bLogined ? LoginNotice.LoginNoticeType.kLoginTypeSuccessed : LoginNotice.LoginNoticeType.kLoginTypeOut,
                    lUid = context.lUid,
                    iTokenType = FXService.Instance.iTokenType,
                    sToken = FXService.Instance.sToken,
                    Passport = context.sPassport,
                });
            };
        }
    }
}
