extern alias order;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;
using order::Zenterix.OrderModule;
using order::Zenterix.OrderModule.ViewModel;
using order::ZENTERIX;
using UserBase = ZENTERIX.UserBase;

namespace Zenterix.Tests
{
    [Collection("BelvaTra state")]
    public class OrderTests
    {
        /// <summary>
        /// The order and billing servers behind the wup gateway, on loopback: each request packet
        /// goes to answer, which returns the reply struct and the return code.
        /// </summary>
        private sealed class Gateway : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly string _oldUrl = NetService.Instance.WupUrl;
            public readonly List<UniPacket> Requests = new List<UniPacket>();

            public Gateway(Func<UniPacket, (JceStruct rsp, int code)> answer)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _listener.Prefixes.Add("http://localhost:" + port + "/");
                _listener.Start();
                NetService.Instance.WupUrl = "http://localhost:" + port + "/";
                Task.Run(async () =>
                {
                    while (_listener.IsListening)
                    {
                        var ctx = await _listener.GetContextAsync();
                        var body = new MemoryStream();
                        ctx.Request.InputStream.CopyTo(body);
                        var req = WupHelper.MakeupPacket(body.ToArray());
                        // A request another test left retrying (a room's heartbeat, say) is refused, not counted.
                        if (req.ServantName != "accompanyui")
                        {
                            ctx.Response.StatusCode = 404;
                            ctx.Response.Close();
                            continue;
                        }
                        lock (Requests) Requests.Add(req);
                        var (rsp, code) = answer(req);
                        var reply = WupHelper.MakeupPacket(rsp, req.ServantName, req.FuncName, "tRsp");
                        reply.Put("", code);
                        byte[] bytes = reply.Encode();
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                });
            }

            public void Dispose()
            {
                NetService.Instance.WupUrl = _oldUrl;
                _listener.Stop();
            }
        }

        private static void WaitUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < until)
                Thread.Sleep(20);
        }

        private static GuruInfo Host(long lUid, int iSkillId, int iPrice)
        {
            return new GuruInfo(new AccompanyMasterProfile
            {
                tUserBase = new UserBase { lUid = lUid, sNickName = "host" },
                vSkill = new List<AccompanyMasterSkillDetail>
                {
                    new AccompanyMasterSkillDetail
                    {
                        tBase = new AccompanySkillProfile { iId = iSkillId, sName = "skill" },
                        tStat = new AccompanyMasterSkillProfile { lMasterUid = lUid, iSkillId = iSkillId, iPrice = iPrice }
                    }
                }
            });
        }

        private static ACOrderInfo Order(string sId, int iStatus, long lHost, long lBoss)
        {
            return new ACOrderInfo
            {
                tOrderBase = new ACOrderBase { sId = sId, iStatus = iStatus, lRemain = 600, iNum = 2, iCost = 1000 },
                tMTInfo = new UserBase { lUid = lHost, sNickName = "host" },
                tCTInfo = new UserBase { lUid = lBoss, sNickName = "boss" },
                tSkillInfo = new AccompanyMasterSkillDetail()
            };
        }

        /// <summary>
        /// The price answer is not read here: its handler names the pay window, a WPF type.
        /// </summary>
        [Fact]
        public void ChoosingASkillAndAQuantityFromOneTo999AsksThePrice()
        {
            var guru = Host(502, 8, 300);
            using (var gateway = new Gateway(req => (new ACCreateOrderAffirmPannelRsp(), 0)))
            {
                guru.CurrentSkill = guru.GuruSkills[0];
                WaitUntil(() => gateway.Requests.Count == 1);
                guru.sOrderCountInPay = "0";
                guru.sOrderCountInPay = "1000";
                guru.sOrderCountInPay = "x";
                guru.sOrderCountInPay = "3";
                WaitUntil(() => gateway.Requests.Count == 2);
                Thread.Sleep(200);

                Assert.Equal(2, gateway.Requests.Count);
                Assert.Equal("accompanyui", gateway.Requests[0].ServantName);
                Assert.Equal("acCreateOrderAffirmPannel", gateway.Requests[0].FuncName);
                var first = WupHelper.PacketToReq<ACCreateOrderAffirmPannelReq>(gateway.Requests[0]);
                Assert.Equal(502, first.lMasterUid);
                Assert.Equal(8, first.iSkillId);
                Assert.Equal(1, first.iNum);
                Assert.Equal(3, WupHelper.PacketToReq<ACCreateOrderAffirmPannelReq>(gateway.Requests[1]).iNum);
                Assert.Equal(3, guru.iOrderCountInPay);
            }
        }

        [Fact]
        public void ADiscountedSkillShowsItsOriginalPriceInTheSkillsUnit()
        {
            var skill = new GuruSkillInfo(new AccompanyMasterSkillDetail
            {
                tBase = new AccompanySkillProfile { iId = 3, sName = "skill", sUnit = "小时" },
                tStat = new AccompanyMasterSkillProfile { iPrice = 5000, tDiscountsInfo = new ACDiscountsPriceInfo { iType = 1, iSrcPrice = 5000, iDiscountPrice = 4000, iDiscount = 80 } }
            });

            Assert.Equal("40币/小时", skill.sSkillPriceText);
            Assert.Equal("50币/小时", skill.SrcPriceText);
        }

        [Fact]
        public void AnOrderAwaitingPaymentShowsEachSideItsButtonsAndTheCountdown()
        {
            var fx = FXService.Instance;
            bool oldLogined = fx.bLogined;
            long oldUid = fx.lUid;
            try
            {
                fx.bLogined = true;
                fx.lUid = 601;
                var vm = GuruDetailVM.Instance;
                vm.SetOrderInfo(Order("o-1", 1, 601, 602));
                Assert.Equal("等待用户付款", vm.sOrderStatusTitle);
                Assert.Equal("剩下10分自动关闭订单", vm.sOrderStatusContent);
                Assert.Equal("", vm.sAcceptBtnText);
                Assert.Equal("boss", vm.sTargetName);

                fx.lUid = 602;
                vm.SetOrderInfo(Order("o-1", 1, 601, 602));
                Assert.Equal("支付订单", vm.sAcceptBtnText);
                Assert.Equal("取消订单", vm.sCancelBtnText);
                Assert.Equal("host", vm.sTargetName);

                vm.SetOrderInfo(Order("o-1", 4, 601, 602));
                Assert.Equal("订单已关闭", vm.sOrderStatusTitle);
                Assert.Equal("大神已拒绝接单", vm.sOrderStatusContent);
            }
            finally
            {
                fx.bLogined = oldLogined;
                fx.lUid = oldUid;
            }
        }

        /// <summary>
        /// The gateway stands in for billing and answers every payment as not made.
        /// </summary>
        [Fact]
        public void PayingSendsTheOrderToBillingAndAnUnpaidAnswerLeavesTheOrderUnpaid()
        {
            var fx = FXService.Instance;
            bool oldLogined = fx.bLogined;
            long oldUid = fx.lUid;
            using (var gateway = new Gateway(req => (new ACPayOrderRsp { tRet = new ACCommRsp { iRet = 1, sDes = "unpaid" } }, 0)))
            {
                try
                {
                    fx.bLogined = true;
                    fx.lUid = 702;
                    var vm = GuruDetailVM.Instance;
                    vm.SetOrderInfo(Order("o-2", 1, 701, 702));

                    vm.OnAcceptCommand.Execute(IntPtr.Zero);
                    WaitUntil(() => gateway.Requests.Count == 1);
                    Thread.Sleep(200);

                    var req = WupHelper.PacketToReq<ACPayOrderReq>(gateway.Requests[0]);
                    Assert.Equal("acPayOrder", gateway.Requests[0].FuncName);
                    Assert.Equal("o-2", req.sId);
                    Assert.Equal((int)E_PEIWANPAYTYPE.PEIWAN_PAYTYPE_BEAN, req.iType);
                    Assert.Equal(702, req.tId.lUid);
                    Assert.Equal("等待用户付款", vm.sOrderStatusTitle);
                    Assert.Equal("支付订单", vm.sAcceptBtnText);
                }
                finally
                {
                    fx.bLogined = oldLogined;
                    fx.lUid = oldUid;
                }
            }
        }
    }
}
