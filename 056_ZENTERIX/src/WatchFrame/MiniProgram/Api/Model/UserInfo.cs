/*
 * Plain data holder for a user's nick, avatar URL and level; it has no behavior.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class UserInfo
    {
        public string userNick { get; set; }

        public string userAvatarUrl { get; set; }

        public int userLevel { get; set; }
    }
}
