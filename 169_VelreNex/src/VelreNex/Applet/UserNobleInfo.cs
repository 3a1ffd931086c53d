/*
 * Carries a user's noble status as a Jce struct: three long values for the user, the channel and
 * the expiry, the noble name, and five ints for level, pet, badge status, type and remaining days.
 * WriteTo and ReadFrom use tags 0 to 8 in declaration order, and every tag is read as optional.
 */
namespace VelreNex.Applet
{
    public class UserNobleInfo : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 用户ID UID
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// 当前频道ID PID
        /// </summary>
        public long lPid { get; set; }

        /// <summary>
        /// 贵族过期时间戳
        /// </summary>
        public long lValidDate { get; set; }

        /// <summary>
        /// 贵族昵称
        /// </summary>
        public string sNobleName { get; set; } = "";

        /// <summary>
        /// 贵族等级
        /// </summary>
        public int iNobleLevel { get; set; }

        /// <summary>
        /// 坐骑类型（1，2，3，4）
        /// </summary>
        public int iNoblePet { get; set; }

        /// <summary>
        /// 隐藏徽章（0，1）
        /// </summary>
        public int iNobleStatus { get; set; }

        /// <summary>
        /// 贵族类型
        /// </summary>
        public int iNobleType { get; set; }

        /// <summary>
        /// 剩余天数
        /// </summary>
        public int iRemainDays { get; set; }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(lValidDate, 2);
            // sNobleName starts as an empty string, so a fresh instance writes text at tag 3
            // rather than null.
            _os.Write(sNobleName, 3, false);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
        }

        /// <summary>
        /// Reading each field optionally lets a stream that lacks some of the nine tags still
        /// decode without error.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lValidDate = _is.Read(lValidDate, 2, false);
            sNobleName = _is.Read(sNobleName, 3, false);
            iNobleLevel = _is.Read(iNobleLevel, 4, false);
            iNoblePet = _is.Read(iNoblePet, 5, false);
            iNobleStatus = _is.Read(iNobleStatus, 6, false);
            iNobleType = _is.Read(iNobleType, 7, false);
            iRemainDays = _is.Read(iRemainDays, 8, false);
        }
    }

}
