extern alias chatview;
using System.Collections.Generic;
using System.Threading.Tasks;
using Wup;
using Xunit;
using ZENTERIX;
using EmojiCacheManger = chatview::Zenterix.ChatView.Module.ToolBar.Emoji.EmojiCacheManger;
using EmojiItem = chatview::Zenterix.ChatView.Module.ToolBar.Emoji.EmojiItem;
using EmojiVM = chatview::Zenterix.ChatView.Module.ToolBar.Emoji.EmojiVM;
using EmoticonType = chatview::Zenterix.ChatView.Module.ToolBar.Emoji.Models.EmoticonType;
using GetExpressionEmoticonUnlockPanelReq = chatview::ZENTERIX.GetExpressionEmoticonUnlockPanelReq;
using PanelEmojiVM = chatview::Zenterix.ChatView.Module.ToolBar.Emoji.ViewModels.EmojiVM;
using SendExpressionEmoticonReq = chatview::ZENTERIX.SendExpressionEmoticonReq;
using UnavailEmoticon = chatview::ZENTERIX.UnavailEmoticon;

namespace Zenterix.Tests
{
    public class ChatEmojiTests
    {
        [Fact]
        public void BigEmojiIsSentToTheRoomByItsId()
        {
            var req = EmojiVM.MakeSendExpressionEmoticonReq(new UserId { lUid = 42 }, 7, "e-15");

            Assert.Equal("wupui", req.reqPack.ServantName);
            Assert.Equal("sendExpressionEmoticon", req.reqPack.FuncName);
            SendExpressionEmoticonReq sent = WupHelper.PacketToReq<SendExpressionEmoticonReq>(req.reqPack);
            Assert.Equal(7, sent.lPid);
            Assert.Equal("e-15", sent.sEmoticonId);
        }

        [Fact]
        public void OnlyAnEmojiListedUnavailableIsRefused()
        {
            EmojiVM.Instance.vUnavailEmoticon = new List<UnavailEmoticon> { new UnavailEmoticon { vUnAvailableId = new List<string> { "e-2" } } };

            Assert.True(EmojiVM.Instance.CheckIfEmojiAvailable(new EmojiItem { sEmojiId = "e-1" }, false));
            Assert.False(EmojiVM.Instance.CheckIfEmojiAvailable(new EmojiItem { sEmojiId = "e-2" }, false));
        }

        [Fact]
        public void SmallEmojisCachedFromTwoThreadsAreAllFoundByTheirEscape()
        {
            // Each emoji has an escape of its own length, so every one adds a length table.
            Parallel.For(0, 2, t =>
            {
                for (int i = t; i < 600; i += 2)
                {
                    EmojiCacheManger.Instance.SetSmallEmojiEscapeLengthToImageKeyCache("[" + new string('e', i + 1) + "]", "http://emoji.example/" + i + ".png");
                }
            });

            for (int i = 0; i < 600; i++)
            {
                Assert.NotNull(EmojiCacheManger.Instance.GetSmallEmojiIamgeKeyByEscape("[" + new string('e', i + 1) + "]"));
            }
        }

        [Fact]
        public void LockedPackageAsksItsUnlockWays()
        {
            var req = PanelEmojiVM.MakeUnlockPanelReq(new UserId { lUid = 42 }, 7, 2336, 900, EmoticonType.BigV2, null);

            Assert.Equal("getExpressionEmoticonUnlockPanel", req.reqPack.FuncName);
            GetExpressionEmoticonUnlockPanelReq sent = WupHelper.PacketToReq<GetExpressionEmoticonUnlockPanelReq>(req.reqPack);
            Assert.Equal(7, sent.lPid);
            Assert.Equal(2336, sent.iGid);
            Assert.Equal(900, sent.lPackageId);
            Assert.Equal((int)EmoticonType.BigV2, sent.iSceneType);
        }
    }
}
