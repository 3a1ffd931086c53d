extern alias order;
extern alias jiaoyoupage;
extern alias jiaoyou;
using Wup;
using Wup.Jce;
using Xunit;
using AccompanyDispatchOrderStatRsp = order::ZENTERIX.AccompanyDispatchOrderStatRsp;
using MicEffectTimeMgr = jiaoyoupage::Zenterix.JiaoyouPage.LocalUI.MicEffectTimeMgr;
// The page's own structs (012's zenterixWupRspProto.cs), which 159 compiles.
using PageNotice = jiaoyou::ZENTERIX.AccompanyRoomDispatchOrderNotice;
using PageSkill = jiaoyou::ZENTERIX.AccompanySkillProfile;

namespace Zenterix.Tests
{
    public class JiaoyouPageTests
    {
        [Fact]
        public void DispatchOrderAnswerCarriesTheSkillAndInvitationId()
        {
            // The server's notice in the page's own (latest) form; the page reads it from 080's answer
            // (getAccompanyDispatchOrderStat), whose notice and 139's invitation now keep tags 12 and 7.
            PageNotice sent = new PageNotice()
            {
                iVersion = 3,
                tInvitation = new ZENTERIX.OrderInvitationInfo()
                {
                    sInvitationId = "inv-7",
                    tRequirement = new ZENTERIX.AccompanyOrderRequirement() { sSkillName = "sing" }
                },
                tSkill = new PageSkill() { sIcon = "skill.png" }
            };
            JceOutputStream os = new JceOutputStream();
            os.Write((JceStruct)sent, 0);

            AccompanyDispatchOrderStatRsp rsp = WupHelper.ByteToResp<AccompanyDispatchOrderStatRsp>(os.toByteArray());

            Assert.Equal(3, rsp.tNotice.iVersion);
            Assert.Equal("skill.png", rsp.tNotice.tSkill.sIcon);
            Assert.Equal("inv-7", rsp.tNotice.tInvitation.sInvitationId);
            Assert.Equal("sing", rsp.tNotice.tInvitation.tRequirement.sSkillName);
        }

        [Fact]
        public void EffectTickStopsOnlyWhenItsLastUserStops()
        {
            MicEffectTimeMgr mgr = new MicEffectTimeMgr();

            mgr.Start();
            mgr.Start();
            mgr.Stop();
            Assert.True(mgr.EffectAnimTimer.Enabled);

            mgr.Stop();
            Assert.False(mgr.EffectAnimTimer.Enabled);
            Assert.Equal(0, mgr.UserCount);
        }
    }
}
