/*
 * The party counterpart of the JiaoYou seat-list messages. It defines an enum naming the source of
 * a pull, a pull notice carrying that source and a task id, and a change notice that also carries
 * the list of seated users.
 */
namespace VelreNex.WelriVo
{
    using System.Collections.Generic;
    public enum PullPartyFrom : int
    {
        FromNone = 0,
        FromSendgift = 1, //礼物请求上麦位
        FromOrderModule = 2, //点歌
        FromApplet = 3, //小程序
        FromChangeListen = 4, //游戏修改监听
    };

    public class PullPartySeatListNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Stored as an int rather than as PullPartyFrom, so unknown source codes survive a read
        /// and write unchanged.
        /// </summary>
        public int From { get; set; } = (int)PullPartyFrom.FromNone; //0-无 1-送礼请求上麦位 
        public long TaskId { get; set; } = 0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.From = (int)_is.Read(this.From, 0, false);
            this.TaskId = (long)_is.Read(this.TaskId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.From, 0);
            _os.Write(this.TaskId, 1);
        }
    }

    public class PartySeatListChangeNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Occupies tag 0, which pushes From and TaskId to tags 1 and 2. It starts null.
        /// </summary>
        public List<PartySendGiftUserInfo> vUserList { get; set; }
        public int From { get; set; } = (int)PullPartyFrom.FromNone; //0-无 1-送礼请求上麦位 
        public long TaskId { get; set; } = 0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vUserList = (List<PartySendGiftUserInfo>)_is.Read(this.vUserList, 0, false);
            this.From = (int)_is.Read(this.From, 1, false);
            this.TaskId = (long)_is.Read(this.TaskId, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vUserList, 0);
            _os.Write(this.From, 1);
            _os.Write(this.TaskId, 2);
        }
	}
}
