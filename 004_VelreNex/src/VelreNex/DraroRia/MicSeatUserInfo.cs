/*
 * Describes one mic-seat occupant as eight JCE fields with tags 0 to 7 in declaration order, and
 * serves as the element type of MicSeatUserInfoList. ReadFrom and WriteTo use the same tag
 * numbers, so a new field must take the next free tag, 8, in both methods.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    /// <summary>
    /// 麦位列表信息
    /// </summary>
    public class MicSeatUserInfo : JceStruct
    {
        /// <summary>
        /// 是否主播
        /// </summary>
        public bool IsPresenter { get; set; }
        /// <summary>
        /// 麦位标号 c3-c5
        /// </summary>
        public string SeatPos { get; set; } = "";
        /// <summary>
        /// 麦位上用户ID
        /// </summary>
        public long SeatPid { get; set; }
        /// <summary>
        /// 麦位上用户头像地址
        /// </summary>
        public string Avatar { get; set; } = "";
        /// <summary>
        /// 麦位上用户昵称
        /// </summary>
        public string NickName { get; set; } = "";
        /// <summary>
        /// 该成员在麦位列表中的位置, 从0开始
        /// </summary>
        public int Pos { get; set; }
        /// <summary>
        /// 类型: 1计时玩家, 2按次计费玩家, 3计时主播, 4按次计费主播
        /// </summary>
        public int SeatType { get; set; }
        /// <summary>
        /// 是否开通了粉丝团
        /// </summary>
        public bool HasFansGroup { get; set; }

        /// <summary>
        /// Every tag is optional, so a field missing from the stream keeps its current value:
        /// strings stay "" and numbers and flags keep their defaults.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            IsPresenter = _is.Read(IsPresenter, 0, false);
            SeatPos = _is.Read(SeatPos, 1, false);
            SeatPid = _is.Read(SeatPid, 2, false);
            Avatar = _is.Read(Avatar, 3, false);
            NickName = _is.Read(NickName, 4, false);
            Pos = _is.Read(Pos, 5, false);
            SeatType = _is.Read(SeatType, 6, false);
            HasFansGroup = _is.Read(HasFansGroup, 7, false);
        }

        /// <summary>
        /// These tag numbers must match the ones in ReadFrom, because a peer matches fields by tag,
        /// not by position.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsPresenter, 0);
            _os.Write(SeatPos, 1, true);
            _os.Write(SeatPid, 2);
            _os.Write(Avatar, 3, true);
            _os.Write(NickName, 4, true);
            _os.Write(Pos, 5);
            _os.Write(SeatType, 6);
            _os.Write(HasFansGroup, 7);
        }
    }
}
