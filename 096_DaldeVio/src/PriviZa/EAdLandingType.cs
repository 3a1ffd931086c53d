

namespace PriviZa
{
       /// <summary>
       /// 外链类型
       /// </summary>
       public enum EAdLandingType
       {
           /// <summary>
        /// 外部链接或按钮直播间
        /// </summary>
           EAD_LANDING_TYPE_EXTERNAL = 0,
           /// <summary>
           /// 虎牙小游戏链接
           /// </summary>
           EAD_LANDING_TYPE_YYBVT = 1,

           /// <summary>
           /// 微信小程序链接
           /// </summary>
           EAD_LANDING_TYPE_VXAPPLETS = 2,

           /// <summary>
        /// 游戏详情页链接
        /// </summary>
           EAD_LANDING_TYPE_GAMEDETAIL = 3,

           EAD_LANDING_TYPE_WEGAME = 4,
    }
}
