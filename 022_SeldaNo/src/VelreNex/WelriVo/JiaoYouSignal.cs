/*
 * Names where a seat-list pull comes from and defines two Jce messages. The pull notice carries
 * that source and a task id, and the change notice adds the list of seated users. Both messages
 * keep From as a plain int, so codes outside PullJiaoYouFrom pass through a read and write
 * unchanged.
 */
namespace VelreNex.WelriVo
{
    using System.Collections.Generic;

    public enum PullJiaoYouFrom : int
    {
        FromNone = 0,
        FromSendgift = 1, //礼物请求上麦位
        FromOrderModule = 2, //点歌
        FromApplet = 3, //小程序
        FromChangeListen = 4, //游戏修改监听
    };

    public class PullJiaoYouSeatListNotice : Wup.Jce.JceStruct
    {
        public int From { get; set; } = (int) PullJiaoYouFrom.FromNone; //0-无 1-送礼请求上麦位 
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
    /// <summary>
    /// Tags shift compared with PullJiaoYouSeatListNotice: the list takes tag 0, and From and
    /// TaskId move to tags 1 and 2.
    /// </summary>
    public class JiaoYouSeatListChangeNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Has no initializer, so it stays null until ReadFrom fills it or a caller sets it.
        /// </summary>
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
        public int From { get; set; } = (int)PullJiaoYouFrom.FromNone; //0-无 1-送礼请求上麦位 
        public long TaskId { get; set; } = 0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.vUserList = (List<JiaoYouSendGiftUserInfo>) _is.Read(this.vUserList, 0, false);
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
