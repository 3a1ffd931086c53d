extern alias association;

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Wup;
using Xunit;
using DateTimeHelper = association::Zenterix.Association.Func.DateTimeHelper;
using GetGuildListReq = association::ZENTERIX.GetGuildListReq;
using GetGuildListRsp = association::ZENTERIX.GetGuildListRsp;
using GuildInfo = association::ZENTERIX.GuildInfo;
using GuildType = association::ZENTERIX.GuildType;
using HttpClientManager = association::Zenterix.Association.HttpClientManager;

namespace Zenterix.Tests
{
    public class AssociationTests
    {
        // The guild list the window asks on opening (ReqGuildList) and the answer it sorts into owned
        // (role 1) and co-managed (role 2) guilds, as they cross the wire.
        [Fact]
        public void GuildListRequestAndAnswerCrossTheWire()
        {
            var req = new GetGuildListReq { tUserId = new ZENTERIX.UserId { lUid = 42 } };
            UniPacket sent = WupHelper.MakeupPacket(WupHelper.MakeupPacket<GetGuildListReq>(req, "mobileui", "getGuildListAll").Encode());
            Assert.Equal("mobileui", sent.ServantName);
            Assert.Equal("getGuildListAll", sent.FuncName);
            Assert.Equal(42, WupHelper.PacketToReq<GetGuildListReq>(sent).tUserId.lUid);

            var answer = new UniPacket { ServantName = "mobileui", FuncName = "getGuildListAll" };
            answer.Put("", 0);
            answer.Put("tRsp", new GetGuildListRsp
            {
                vGuildInfo = new List<GuildInfo>
                {
                    new GuildInfo { sName = "own", lChannelId = 1001, iRoleTypeNew = 1, iType = (int)GuildType.GT_BAIJIN },
                    new GuildInfo { sName = "vp", lChannelId = 1002, iRoleTypeNew = 2, iType = (int)GuildType.GT_PUTONG },
                },
            });
            int ret = WupHelper.PacketToResp(WupHelper.MakeupPacket(answer.Encode()), out GetGuildListRsp rsp);

            Assert.Equal(0, ret);
            Assert.Equal(2, rsp.vGuildInfo.Count);
            Assert.Equal(("own", 1001L, 1, (int)GuildType.GT_BAIJIN), (rsp.vGuildInfo[0].sName, rsp.vGuildInfo[0].lChannelId, rsp.vGuildInfo[0].iRoleTypeNew, rsp.vGuildInfo[0].iType));
            Assert.Equal(("vp", 2), (rsp.vGuildInfo[1].sName, rsp.vGuildInfo[1].iRoleTypeNew));
        }

        // The data pages send months as the local midnight of their first day, in Unix seconds.
        [Fact]
        public void MonthStampsAreLocalMidnightOfTheFirst()
        {
            long stamp = DateTimeHelper.GetMonthFirstTimeStamp(new DateTime(2026, 3, 17, 15, 30, 0));
            DateTime back = DateTimeOffset.FromUnixTimeSeconds(stamp).LocalDateTime;
            Assert.Equal(new DateTime(2026, 3, 1), back);

            Assert.Equal(DateTimeHelper.GetMonthFirstTimeStamp(DateTime.Now.AddMonths(-1)), DateTimeHelper.GetLastMonthFirstTimeStamp());
        }

        // The guild logo upload (PhotoEditWnd) posts the file as one multipart part; the body must
        // end with the closing delimiter, the boundary followed by two dashes.
        [Fact]
        public async Task LogoUploadEndsWithTheClosingDelimiter()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();

            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            try
            {
                var pending = http.GetContextAsync();
                var upload = Task.Run(() => HttpClientManager.UploadFile($"http://localhost:{port}/", file, "logo.png"));
                var ctx = await pending;
                string boundary = ctx.Request.ContentType.Substring(ctx.Request.ContentType.IndexOf("boundary=") + 9);
                var body = new MemoryStream();
                await ctx.Request.InputStream.CopyToAsync(body);
                byte[] answer = Encoding.UTF8.GetBytes("ok");
                await ctx.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
                ctx.Response.Close();

                Assert.Equal("ok", await upload);
                Assert.EndsWith("\r\n--" + boundary + "--\r\n", Encoding.ASCII.GetString(body.ToArray()));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
