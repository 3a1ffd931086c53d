/*
 * Holds the splash-screen expiry time and serialises it as a Jce struct at tag 0. When reading,
 * the tag is optional and a missing one keeps the current value.
 */
using Wup.Jce;

namespace Zenterix.Advertise.Model
{
    /// <summary>
    /// 广告配置，目前用于控制活动闪屏时间
    /// </summary>
    public class AdvertiseConfig : JceStruct
    {
        /// <summary>
        /// 闪屏过期时间
        /// </summary>
        public long SllExpireTime { get; set; }
        #region implement jce

        public override void ReadFrom(JceInputStream ins)
        {
            SllExpireTime = ins.Read(SllExpireTime, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(SllExpireTime, 0);
        }

        #endregion
    }
}
