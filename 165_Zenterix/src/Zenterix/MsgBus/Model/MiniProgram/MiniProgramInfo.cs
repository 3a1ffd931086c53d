using System;

namespace Zenterix.MsgBus.Model.MiniProgram
{
    /// <summary>
    /// Hooks through which the mini program host asks the other modules for their state; the user
    /// module answers funcGetCurrentUserInfo.
    /// </summary>
    public partial class MiniProgramInfo
    {
        public Func<CurrentUserInfo> funcGetCurrentUserInfo { get; set; }
    }

    /// <summary>
    /// The signed-in user's profile as handed to mini programs.
    /// </summary>
    public class CurrentUserInfo
    {
        public long uid { get; set; }
        public string status { get; set; }
        public int err_code { get; set; }
        public string elriliaToken { get; set; }
        public string ticketType { get; set; }
        public string avatarUrl { get; set; }
        public string sex { get; set; }
        public string name { get; set; }
        public string sign { get; set; }
        public int userLevel { get; set; }
        public string userCurrentExp { get; set; }
        public string nextLevelExp { get; set; }
        public string dailyExp { get; set; }
        public bool isNoble { get; set; }
        public string validDate { get; set; }
        public string nobleName { get; set; }
        public int nobleLevel { get; set; }
        public string nobleNick { get; set; }
    }
}
