/*
 * One JCE struct that encodes a byte array, ids, a nested VideoPosition and duration ints under
 * tags 0–2 and 4–8. ReadFrom and WriteTo use the same numbers, and the nested position goes
 * through VideoPosition's own ReadFrom and WriteTo.
 */
using Wup.Jce;

namespace PriviZa.SeldaNo
{
    public class RewardAdvList : JceStruct
    {
        /// <summary>
        /// It has no initializer, so it stays null until it is set or read from tag 0.
        /// </summary>
        public byte[] Bytes { get; set; }

        /// <summary>
        /// 前端激活广告的点位ID
        /// </summary>
        public long lPid { get; set; }

        /// <summary>
        /// 视频窗口大小及位置信息
        /// </summary>
        public VideoPosition videoPosition { get; set; } = new VideoPosition();

        /// <summary>
        /// 每次请求的唯一ID
        /// </summary>
        public string adenvReqUniqId { get; set; } = "";

        public string sPopupId { get; set; } = "";

        /// <summary>
        /// 广告类型
        /// </summary>
        public int ePopupType { get; set; }

        public int maxDuration { get; set; }

        public int videoMaxDuration { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            videoPosition = ins.Read(videoPosition, 2, false);
            // Neither method uses tag 3. A new field should take an unused number rather than
            // shift these, or data encoded by the other side lands in the wrong field.
            adenvReqUniqId = ins.Read(adenvReqUniqId, 4, false);
            sPopupId = ins.Read(sPopupId, 5, false);
            ePopupType = ins.Read(ePopupType, 6, false);
            maxDuration = ins.Read(maxDuration, 7, false);
            videoMaxDuration = ins.Read(videoMaxDuration, 8, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(videoPosition, 2);
            ous.Write(adenvReqUniqId, 4, true);
            ous.Write(sPopupId, 5, true);
            ous.Write(ePopupType, 6);
            ous.Write(maxDuration, 7);
            ous.Write(videoMaxDuration, 8);
        }
    }
}
