/*
 * Declares two data holders with public properties. One pairs a user id and nickname with an
 * operation code and an effect-day count, and the other holds only a user id and nickname. Their
 * strings default to empty.
 */
using System.Windows;
using Zenterix.MessageBus.CmdLog;


namespace Zenterix.WatchFrame.InteractiveView.Model
{
    public class VFansInfoModel
    {
        public long lUid { get; set; }

        public string ncikName { get; set; } = "";

        public int iOperate { get; set; }

        public int iEffectDay { get; set; }

    }

    class GuildVipUserModel
    {
        public long Uid { get; set; }

        public string userNick { get; set; } = "";

        public GuildVipUserModel()
        {

        }
    }

}
