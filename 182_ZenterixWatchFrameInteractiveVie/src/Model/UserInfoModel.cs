/*
 * Holds a user's two ids, nickname and action text. The strings default to empty.
 */
namespace Zenterix.WatchFrame.InteractiveView.Model
{
    class UserInfoModel
    {
        public long lyyid { get; set; }

        public long luid { get; set; }

        public string sNickName { get; set; } = "";

        public string sAction { get; set; } = "";
    }
}
