/*
 * Groups four stream names for a user's live broadcast; the class only stores the strings and
 * checks none of them.
 */
namespace CP.Game.Model
{
    /// <summary>
    /// 用户直播信息
    /// </summary>
    public class LiveInfo
    {
        public string sCloudStreamName { get; set; }
        public string sClientStreamName { get; set; }
        public string sPublishStreamName { get; set; }
        public string sMixOutStreamName { get; set; }
    }
}
