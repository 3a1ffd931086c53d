/*
 * One JCE struct with the same tags 0–2 and 4–6 as RewardAdvList but a single display-time int at
 * tag 7. Both methods pair each field with one fixed tag, and the nested VideoPosition uses its
 * own methods.
 */
using Wup.Jce;

namespace PriviZa.SeldaNo
{
    public class SmallWindmillMsg : JceStruct
    {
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

        /// <summary>
        /// 展示时长，单位毫秒
        /// </summary>
        public int iShowMillionSeconds { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            Bytes = ins.Read(Bytes, 0, false);
            lPid = ins.Read(lPid, 1, false);
            videoPosition = ins.Read(videoPosition, 2, false);
            // Tag 3 is skipped on both sides, as in RewardAdvList. Keep these numbers fixed,
            // because the peer decodes by tag, not by position.
            adenvReqUniqId = ins.Read(adenvReqUniqId, 4, false);
            sPopupId = ins.Read(sPopupId, 5, false);
            ePopupType = ins.Read(ePopupType, 6, false);
            // If the input lacks tag 7, the current value is kept, so a fresh instance stays at 0.
            iShowMillionSeconds = ins.Read(iShowMillionSeconds, 7, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(Bytes, 0);
            ous.Write(lPid, 1);
            ous.Write(videoPosition, 2);
            ous.Write(adenvReqUniqId, 4, true);
            ous.Write(sPopupId, 5, true);
            ous.Write(ePopupType, 6);
            ous.Write(iShowMillionSeconds, 7);
        }
    }
}
