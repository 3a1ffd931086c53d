extern alias matchpage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Xunit;
using ZENTERIX;
using LiveMatch = matchpage::LiveMatch;

namespace Zenterix.Tests
{
    public class MatchSearchPageTests
    {
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Answers one wup function with what the handler builds from the decoded packet.
        private static HttpListener Gateway(int port, string funcName, Func<UniPacket, Wup.Jce.JceStruct> answer)
        {
            var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            _ = Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    var ctx = await http.GetContextAsync();
                    var body = new MemoryStream();
                    await ctx.Request.InputStream.CopyToAsync(body);
                    var pack = WupHelper.MakeupPacket(body.ToArray());
                    if (pack.FuncName != funcName)
                    {
                        ctx.Response.StatusCode = 404;
                        ctx.Response.Close();
                        continue;
                    }
                    var rsp = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                    rsp.Put("", 0);
                    rsp.Put("tRsp", answer(pack));
                    ctx.Response.Close(rsp.Encode(), false);
                }
            });
            return http;
        }

        [Fact]
        public async Task MatchScheduleRequestCarriesItsTypeAndTheAnswerKeepsEachDaysSchedules()
        {
            int port = FreePort();
            LiveMatch.GetMatchListScheduleReq asked = null;
            using var http = Gateway(port, "getMatchListSchedule", pack =>
            {
                asked = WupHelper.PacketToReq<LiveMatch.GetMatchListScheduleReq>(pack);
                return new LiveMatch.GetMatchListScheduleResp
                {
                    iType = asked.iType,
                    vDate = new List<LiveMatch.MatchListDateScheduleInfo>
                    {
                        new LiveMatch.MatchListDateScheduleInfo
                        {
                            iDate = 20261213,
                            iIsCurDate = 1,
                            vSchedule = new List<LiveMatch.MatchListScheduleInfo>
                            {
                                new LiveMatch.MatchListScheduleInfo { sName = "final", iScheduleId = 9 }
                            }
                        }
                    }
                };
            });
            var oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                // Built as CompetitionViewModel.RequestScheduleList builds it.
                var req = new TafReq();
                req.reqPack = WupHelper.MakeupPacket(new LiveMatch.GetMatchListScheduleReq { tId = new UserId { lUid = 5 }, iType = 1 }, "webLiveUI", "getMatchListSchedule");
                var got = new TaskCompletionSource<TafRsp>();
                req.OnCallRsp = r => got.TrySetResult(r);
                NetService.Instance.Req(req);

                var rsp = await got.Task.WaitAsync(TimeSpan.FromSeconds(20));
                Assert.Equal(0, rsp.iSuccess);
                Assert.Equal(1, asked.iType);
                Assert.Equal(5, asked.tId.lUid);
                var answer = WupHelper.PacketToResp<LiveMatch.GetMatchListScheduleResp>(rsp.rspPack);
                var day = Assert.Single(answer.vDate);
                Assert.Equal(20261213, day.iDate);
                Assert.Equal(1, day.iIsCurDate);
                Assert.Equal("final", Assert.Single(day.vSchedule).sName);
                Assert.Equal(9, day.vSchedule[0].iScheduleId);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                http.Stop();
            }
        }

        [Fact]
        public async Task SearchRequestCarriesTheKeyAndTheAnswerKeepsThePresentersAndTotals()
        {
            int port = FreePort();
            GetResultByKeyWordReq asked = null;
            using var http = Gateway(port, "getResultByKeyWord", pack =>
            {
                asked = WupHelper.PacketToReq<GetResultByKeyWordReq>(pack);
                return new GetResultByKeyWordRsp
                {
                    bGetSearchResult = true,
                    iPresentTotalNum = 37,
                    iLiveTotalNum = 4,
                    vPresenterInfo = new List<SSPresenterInfo> { new SSPresenterInfo { lPresenterId = 77, sNickName = "anchor", bLive = true } }
                };
            });
            var oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                // Built as SearchVM._search builds it, on the first page of everything.
                var req = new GetResultByKeyWordReq { tId = new UserId { lUid = 5 }, sKeyWord = "key", iTerminalType = 1, iLiveFirstPageNum = 1, iPresentFirstPageNum = 500, iLivePageSize = 500 };
                var rsp = await NetService.Instance.ReqAsync(new TafReq { reqPack = WupHelper.MakeupPacket<GetResultByKeyWordReq>(req, "liveui", "getResultByKeyWord") }).WaitAsync(TimeSpan.FromSeconds(20));

                Assert.Equal("key", asked.sKeyWord);
                Assert.Equal(500, asked.iLivePageSize);
                Assert.Equal(1, asked.iTerminalType);
                var answer = WupHelper.PacketToResp<GetResultByKeyWordRsp>(rsp.rspPack);
                Assert.True(answer.bGetSearchResult);
                Assert.Equal(37, answer.iPresentTotalNum);
                Assert.Equal(4, answer.iLiveTotalNum);
                var presenter = Assert.Single(answer.vPresenterInfo);
                Assert.Equal(77, presenter.lPresenterId);
                Assert.Equal("anchor", presenter.sNickName);
                Assert.True(presenter.bLive);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                http.Stop();
            }
        }
    }
}
